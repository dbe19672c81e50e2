namespace IS.DaldeNia.Core.Data.Consts
{
    /// <summary>Виды физических лиц (PhysicalPerson.PhysicalPersonType_Id).</summary>
    public static class PhysicalPersonTypeConsts
    {
        /// <summary>Гражданин.</summary>
        public const long Citizen = 1;

        /// <summary>Индивидуальный предприниматель.</summary>
        public const long IP = 2;
    }
}
