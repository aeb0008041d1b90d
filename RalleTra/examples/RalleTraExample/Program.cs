using System;
using RalleTra;

namespace RalleTraExample
{
    // Пример: RalleTraExample.exe "<телефоны через запятую>" <ddMMyyyyHHmmss> <статус звонка>
    public class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.WriteLine("Использование: RalleTraExample.exe \"<телефоны через запятую>\" <ddMMyyyyHHmmss> <статус звонка>");
                return;
            }

            Console.WriteLine("Телефоны: " + string.Join(", ", Dialer.ParsePhoneList(args[0])));

            var date = DateToStringConverter.StringToDateTime(args[1]);
            Console.WriteLine("Дата: " + (date?.ToString("yyyy-MM-dd HH:mm:ss") ?? "нет") + " -> " + (DateToStringConverter.DateTimeToString(date) ?? "нет"));

            var status = int.Parse(args[2]);
            Console.WriteLine("Статус: " + (GlobalEnums.CallStatus)status + ", пропущенный: " + (Const.MissedCallStatus.Contains(status) ? "да" : "нет"));
        }
    }
}
