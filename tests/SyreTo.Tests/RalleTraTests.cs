using System;
using System.Linq;
using RalleTra;
using Xunit;

namespace SyreTo.Tests
{
    public class RalleTraTests
    {
        [Fact]
        public void ParsePhoneListKeepsDigitsAndCommasAndDropsEmptyAndRepeatedEntries()
        {
            Assert.Equal(new[] { "12", "34" }, Dialer.ParsePhoneList("a+1 2,,34,12"));
        }

        [Fact]
        public void DateToStringConverterRoundTripsAndRejectsOtherText()
        {
            var date = new DateTime(2026, 12, 13, 20, 5, 9);
            Assert.Equal("13122026200509", DateToStringConverter.DateTimeToString(date));
            Assert.Equal(date, DateToStringConverter.StringToDateTime("13122026200509"));
            Assert.Null(DateToStringConverter.DateTimeToString(null));
            Assert.Null(DateToStringConverter.StringToDateTime(null));
            Assert.Null(DateToStringConverter.StringToDateTime(""));
            Assert.Throws<FormatException>(() => DateToStringConverter.StringToDateTime("2026-12-13 20:05"));
            Assert.Throws<FormatException>(() => DateToStringConverter.StringToDateTime("32122026200509"));
        }

        [Fact]
        public void MissedCallStatusHoldsTheFiveMissedCallStatuses()
        {
            var missed = new[]
            {
                GlobalEnums.CallStatus.OperStatusAbsent, GlobalEnums.CallStatus.OperDropCall,
                GlobalEnums.CallStatus.AbonDropCallOnWaitingOperator, GlobalEnums.CallStatus.OperNotAnswer,
                GlobalEnums.CallStatus.AbonDropCallInQueue
            };
            Assert.Equal(missed.Select(s => (int)s).OrderBy(s => s), Const.MissedCallStatus.OrderBy(s => s));
        }
    }
}
