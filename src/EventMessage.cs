/*
 * Managed holder for the fields of one log event, with no behavior of its own.
 */
namespace sclib
{
	public class EventMessage {
		public EM_PRIORITY priority;
		public long timestamp;
		public EM_TYPE messageType;
		public uint messageCode;
		public string messageString;
		public string messageSource;
	}
}
