namespace IS.DaldeNia.Core.Data
{
    /// <summary>Юридическое лицо: строка JuridicalPerson с тем же Id, что и у строки Person.</summary>
    public class JuridicalPerson : Person
    {
        public string Kpp { get; set; }
    }
}
