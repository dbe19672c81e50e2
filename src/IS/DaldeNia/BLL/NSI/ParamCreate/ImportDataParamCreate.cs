namespace IS.DaldeNia.BLL.NSI.ParamCreate
{
    /// <summary>Параметры новой записи журнала импорта.</summary>
    public class ImportDataParamCreate
    {
        public string Type { get; set; }
    }
}
