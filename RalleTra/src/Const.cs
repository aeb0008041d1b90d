/*
 * Gathers shared constants: two column-name strings, a negative integer named for null, and a
 * static list of five CallStatus values that count as missed calls, each cast to int so raw status
 * codes can be matched.
 */
using RalleTra;
using System.Collections.Generic;

namespace RalleTra
{
    public class Const
    {
        public const string TimeIntervalCol = "grid_interval_";
        public const string ColColLoadErrorMessage = "ColLoadErrorMessage";

        public const int NullInteger = -9999;

        //все статусы отказов
        public static readonly List<int> MissedCallStatus = new List<int>()
        {
            (int)GlobalEnums.CallStatus.OperStatusAbsent,
            (int)GlobalEnums.CallStatus.OperDropCall,
            (int)GlobalEnums.CallStatus.OperNotAnswer,
            (int)GlobalEnums.CallStatus.AbonDropCallInQueue,
            (int)GlobalEnums.CallStatus.AbonDropCallOnWaitingOperator
        };

    }
}
