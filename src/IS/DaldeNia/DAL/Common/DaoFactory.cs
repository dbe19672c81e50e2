/*
 * Creates a DAO of type T by reflection, through its constructor taking a UnitOfWork.
 */
using System;

namespace IS.DaldeNia.DAL.Common
{
    /// <summary>DAO на заданной единице работы.</summary>
    public static class DaoFactory
    {
        public static T GetDAO<T>(UnitOfWork unitOfWork)
        {
            return (T)Activator.CreateInstance(typeof(T), unitOfWork);
        }
    }
}
