namespace IS.DaldeNia.Platform.BLL.Param
{
    /// <summary>Параметры запроса, переданные строкой.</summary>
    public class QueryParamDeserialize
    {
        public QueryParamDeserialize(string query)
        {
            Query = query;
        }

        public string Query { get; private set; }
    }

    /// <summary>Проверка перед сохранением; базовая ничего не запрещает.</summary>
    public class BaseParamValidate
    {
    }
}
