using System;
using System.Linq;

namespace RalleTra
{
    public class GlobalEnums
    {
        /// <summary>
        /// NotAvailible (0) and NotAvailibale (3) are separate members. 0 is also the default, so
        /// an unset field reads as NotAvailible.
        /// </summary>
        public enum OperatorStatus
        {
            /// <summary>
            /// АФК
            /// </summary>
            NotAvailible = 0,
            /// <summary>
            /// Статус Online (Свободен)
            /// </summary>
            OnlineFree = 1,
            /// <summary>
            /// Online (Занят)
            /// </summary>
            OnlineInForm = 2,
            /// <summary>
            /// Онлайн
            /// </summary>
            NotAvailibale = 3,
            /// <summary>
            /// "СТО"
            /// </summary>
            TechIssue = 4,
            /// <summary>
            /// Смена окончена
            /// </summary>
            Offline = 18,
        }

        /// <summary>
        /// AppAdmin is 10, not 5, so range checks on role numbers must allow for the gap.
        /// </summary>
        public enum UserRole
        {
            Operator = 1,
            TeamLead = 2,
            SuperVisor = 3,
            Owner = 4,
            AppAdmin = 10
        }

        //Типы колонок таблиц сервиса операторов
        public enum Attributes
        {
            /// <summary>
            /// Numbers jump from 2 to 10, so a cast from 3 to 9 yields an unnamed value.
            /// </summary>
            Text = 1,
            Number = 2,
            Fio = 10,
            GreetingStatus = 11,
            DateTime = 12
        }

        //Тип назначения атрибута
        public enum AttributeDataType
        {
            Incoming = 16,
            Outecoming = 17
        }

        public enum TaskType
        {
            /// <summary>
            /// 7 - Основное направление
            /// </summary>
            IncomeCalling = 7,

            /// <summary>
            /// 8 - Перезвон
            /// </summary>
            OutcomeCalling = 8,

        }
        /// <summary>
        /// The values 1 to 9 follow the Windows session-change reason codes. The negative values
        /// lie outside that range, so they never clash with them.
        /// </summary>
        public enum WorkStationEvenType
        {
            /// <summary>
            /// This event indicates that the computer system was started and is now running as a server. 
            /// This event can be used by monitoring software to detect a restart of the computer system and start an active session_m if necessary. 
            /// This event can occur only on computer systems that are running in server state.
            /// </summary>
            ServiceStart = -1,

            /// <summary>
            /// This event indicates that the computer system is starting to shut down.This event can be used by monitoring software to detect the shut down of the computer system.
            /// </summary>
            ShutDown = -2,
            /// <summary>
            /// The session identified by SessionId was connected to the console terminal or RemoteFX session
            /// </summary>
            ConsoleConnect = 1,
            /// <summary>
            /// The session identified by SessionId was disconnected from the console terminal or RemoteFX session
            /// </summary>
            ConsoleDisconnect = 2,
            /// <summary>
            /// The session identified by SessionId was connected to the remote terminal
            /// </summary>
            RemoteConnect = 3,
            /// <summary>
            /// The session identified by SessionId was disconnected from the remote terminal
            /// </summary>
            RemoteDisconnect = 4,
            /// <summary>
            /// The SessionId user has logged on
            /// </summary>
            SessionLogon = 5, // Для таймлога!!!
            /// <summary>
            /// The SessionId user has logged off
            /// </summary>
            SessionLogoff = 6, // Для таймлога!!!
            /// <summary>
            /// The session identified by SessionId has been locked
            /// </summary>
            SessionLock = 7, // Для таймлога!!!
            /// <summary>
            /// The session identified by SessionId has been unlocked
            /// </summary>
            SessionUnlock = 8, // Для таймлога!!!
            /// <summary>
            /// The session identified by SessionId has changed its remote controlled status
            /// </summary>
            SessionRemoteControl = 9,
        }
        public enum TaskAttrValueType
        {
            String = 1,
            Number = 2,
            Date = 3
        }
        //Типы операторской загрузки
        public enum AttributeLoadType
        {
            IncomeAttribute = 9,
            //Входящая линия
            OutcomeAttribute = 10
            //Форма перезвона
        }
        /// <summary>
        /// Статусы звонков
        /// </summary>
        public enum CallStatus
        {
            /// <summary>
            /// Звонок создан
            /// </summary>
            DialCreated = 20,
            /// <summary>
            /// Звонок передан на распределение оператору (оператори не свободны)
            /// </summary>
            WaitFreeOper = 22,
            /// <summary>
            /// Звонок на освободившегося оператора
            /// </summary>
            WaitOperAnswer = 23,
            /// <summary>
            /// 24 to 26 are the answered path. None of them appear in Const.MissedCallStatus.
            /// </summary>
            OperAnswered = 24,
            InSpeak = 25,
            Complited = 26,
            ///<summary>
            /// Абонент дал отбой звонка до ответа оператора || не ответил оператор
            /// </summary>
            OperStatusAbsent = 27,
            /// <summary>
            /// Counted as missed in Const.MissedCallStatus, along with 27, 32, 34 and 35.
            /// </summary>
            OperDropCall = 28,
            /// <summary>
            /// Линия перегруженна
            /// </summary>
            OperLineBusy = 29,
            /// <summary>
            /// Нет ответа
            /// </summary>
            NoAnswer = 30,
            ///<summary>
            /// Номер не найден
            /// </summary>
            LineNotFound = 31,
            /// <summary>
            /// Абонент дал отбой пока был в ожидании оператора
            /// </summary>
            AbonDropCallOnWaitingOperator = 32,
            /// <summary>
            /// Busy, like 29 to 31, is not in Const.MissedCallStatus, so it is not treated as
            /// missed.
            /// </summary>
            Busy = 33,
            /// <summary>
            /// Первый такой статус стоит если оператор не ответил на вызов
            /// </summary>
            OperNotAnswer = 34,
            /// <summary>
            /// Звонок пропущен "закончилось время ожидания в очереди"
            /// </summary>
            AbonDropCallInQueue = 35,
            /// <summary>
            /// Ошибка
            /// </summary>
            Error = 36,
            /// <summary>
            /// Перезвон ушёл в другой диалинг
            /// </summary>
            ExternalSwitching = 37,
            ExternalSwitched = 38
        }
        /// <summary>
        /// The values are 5, 6 and 19. Integers outside these cast to unnamed values.
        /// </summary>
        public enum CloseUserActivityType
        {
            OperChange = 5,
            TaskMove = 6,
            PingTimeoute = 19,
        }

        /// <summary>
        /// Members have no explicit numbers, so each takes its declaration position from Free = 0.
        /// Inserting or reordering a member changes every later value.
        /// </summary>
        public enum OperatorReserveType
        {
            /// <summary>
            /// Free is 0, the default, so an unset field reads as Free.
            /// </summary>
            Free,
            /// <summary>
            /// Резерв свободного оператора на свободный магазин
            /// </summary>
            ReserveFreeCallDial,
            /// <summary>
            /// Резерв оператора на задачу пропущенного звонка
            /// </summary>
            ReserveRecallMissedDial,
            ManualReserved,
            ManualDial,
            FormHotRecall 
        }
        /// <summary>
        /// No member has the value 4, so a cast from 4 gives an unnamed state.
        /// </summary>
        public enum OperatorPbxState
        {
            /// <summary>
            /// Не авторизован
            /// </summary>
            НеАвторизован = 0,
            /// <summary>
            /// Готов
            /// </summary>
            Готов = 1,
            /// <summary>
            /// На перерыве
            /// </summary>
            Перерыв = 2,
            /// <summary>
            /// Не на месте
            /// </summary>
            НетНаМесте = 3,
            /// <summary>
            /// Занят
            /// </summary>
            Занят = 5,
            /// <summary>
            /// Зарезервирован
            /// </summary>
            Зарезервирован = 6,
            /// <summary>
            /// Без телефона
            /// </summary>
            БезТелефона = 7,
        }   
    }
}
