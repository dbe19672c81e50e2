namespace IS.DaldeNia.Platform.Core.Data.Enum
{
    /// <summary>Режим открытия формы списка.</summary>
    public enum DataFormExecuteType
    {
        /// <summary>Список в окне MDI.</summary>
        View,
        /// <summary>Модальный список: ОК передаёт выбранную запись.</summary>
        ModalView,
        /// <summary>Выбор одной записи (модально).</summary>
        Select,
        /// <summary>Выбор нескольких записей (модально): ОК передаёт каждую выбранную.</summary>
        SelectedList,
        /// <summary>Только просмотр (модально).</summary>
        Read
    }
}
