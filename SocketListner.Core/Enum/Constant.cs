/*
 * Message levels and job status codes shared across the program.
 */
namespace SocketListner.Core.Enum
{
    public class Constant
    {
        public enum eMessageType
        {
            Information = 1,
            Error = 2,
            Warning = 3,
            Success = 4
        }
        public enum Status
        {
            Failed = 0,
            Waiting = 1,
            Executed = 2,
            Initialized = 3
        }
        /// <summary>
        /// Names are in the same order as Status values 0 to 3, so StatusCode[(int)Status.Executed]
        /// gives "Executed".
        /// </summary>
        public static string[] StatusCode = new string[] { "Failed", "Waiting", "Executed", "Initialized" };
    }
}
