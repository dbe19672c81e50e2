using System;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>Страница карточки владельца, которую надо открыть.</summary>
    public enum PersonOperationPage
    {
        /// <summary>Данные владельца.</summary>
        PersonPage,

        /// <summary>Операции владельца.</summary>
        OperationPage,

        /// <summary>Платежи владельца.</summary>
        PaymentPage
    }

    /// <summary>
    /// Открытие карточки владельца из других модулей: модуль владельцев (экран лица) задаёт
    /// обработчик, модули вызывают его. Без обработчика вызов ничего не делает.
    /// </summary>
    public static class ShowPersonCallback
    {
        private static Action<PersonView, PersonOperationPage> _handler;

        /// <summary>Обработчик: открывает карточку лица на странице. Чтение не даёт null.</summary>
        public static Action<PersonView, PersonOperationPage> CallbackEventHandler
        {
            get { return _handler ?? ((person, page) => { }); }
            set { _handler = value; }
        }

        /// <summary>Задан ли обработчик.</summary>
        public static bool HasHandler
        {
            get { return _handler != null; }
        }
    }
}
