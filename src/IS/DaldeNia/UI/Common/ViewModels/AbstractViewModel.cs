using System;
using System.ComponentModel;
using System.Windows;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.UI.Common.ViewModels
{
    /// <summary>Базовая модель представления: уведомляет об изменениях и даёт DAO на своей единице работы.</summary>
    public class AbstractViewModel : DependencyObject, INotifyPropertyChanged
    {
        private UnitOfWork _unitOfWork;

        public event PropertyChangedEventHandler PropertyChanged;

        protected UnitOfWork UnitOfWork
        {
            get { return _unitOfWork ?? (_unitOfWork = new UnitOfWork()); }
        }

        protected T GetDAO<T>()
        {
            return (T)Activator.CreateInstance(typeof(T), UnitOfWork);
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
