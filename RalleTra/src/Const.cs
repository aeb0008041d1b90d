using RalleTra;
using System.Collections.Generic;

namespace RalleTra
{
    /// <summary>
    /// MissedCallStatus holds raw numbers that must match CallStatus 27, 28, 32, 34 and 35, so
    /// renumbering that enum silently changes this list.
    /// </summary>
    public class Const
    {
        public const string TimeIntervalCol = "grid_interval_";
        public const string ColColLoadErrorMessage = "ColLoadErrorMessage";

        /// <summary>
        /// Marks a missing integer, so a real value of -9999 reads as missing.
        /// </summary>
        public const int NullInteger = -9999;

        //все статусы отказов
        public static readonly List<int> MissedCallStatus = new List<int>()
        {
            27, 28, 34, 35,32
        };
        //27 - OperStatusAbsent
        //28 - OperDropCall
        //32 - AbonDropCallOnWaitingOperator
        //34 - OperNotAnswer
        //35 - AbonDropCallInQueue

    }
}
