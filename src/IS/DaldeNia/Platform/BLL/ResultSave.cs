/*
 * Holds a save's outcome: whether it succeeded, a message and the item id.
 */
namespace IS.DaldeNia.Platform.BLL
{
    /// <summary>Результат сохранения.</summary>
    public class ResultSave
    {
        public bool IsSaved { get; set; }

        public string Message { get; set; }

        public long? ItemId { get; set; }
    }
}
