namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>Владелец в общих для модулей списках: физическое это лицо или юридическое.</summary>
    public class PersonViewPlatform : DomainObject
    {
        /// <summary>Физическое лицо (есть строка PhysicalPerson), иначе юридическое.</summary>
        public bool IsPhysical { get; set; }
    }
}
