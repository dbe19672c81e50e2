using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.UI.Common.ViewModels
{
    // Not a System.Windows.DependencyObject: Mono's WindowsBase leaves its GetHashCode and Equals
    // unimplemented (they throw), and WinForms binding hashes every object it binds to. The
    // dependency property values are kept here instead.
    /// <summary>
    /// Базовая модель представления: уведомляет об изменениях, хранит значения свойств
    /// зависимостей (GetValue, SetValue) и даёт DAO на своей единице работы.
    /// </summary>
    public class AbstractViewModel : INotifyPropertyChanged, IDisposable
    {
        private readonly Dictionary<DependencyProperty, object> _values = new Dictionary<DependencyProperty, object>();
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

        /// <summary>Значение свойства зависимости; если оно не задано - значение по умолчанию из его метаданных.</summary>
        public object GetValue(DependencyProperty property)
        {
            object value;
            if (_values.TryGetValue(property, out value))
            {
                return value;
            }
            return property.DefaultMetadata == null ? null : property.DefaultMetadata.DefaultValue;
        }

        /// <summary>Задаёт значение свойства зависимости и уведомляет об изменении по его имени.</summary>
        public void SetValue(DependencyProperty property, object value)
        {
            // Checked here: Mono's DependencyProperty.IsValidValue refuses null.
            var type = property.PropertyType;
            if (value == null ? type.IsValueType && Nullable.GetUnderlyingType(type) == null : !type.IsInstanceOfType(value))
            {
                throw new ArgumentException("Значение не подходит для свойства " + property.Name + ".");
            }
            var old = GetValue(property);
            _values[property] = value;
            if (!Equals(old, value))
            {
                OnPropertyChanged(property.Name);
            }
        }

        /// <summary>Есть ли у пользователя право code ("IN", "UP", "DL", "SL") на сущность T.</summary>
        protected bool UserHasRights<T>(string code)
        {
            return Current.UserRights != null && Current.UserRights.Has(typeof(T).Name, code);
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>Уведомляет об изменении свойства, заданного выражением: OnPropertyChanged(() => Name).</summary>
        protected void OnPropertyChanged<T>(Expression<Func<T>> property)
        {
            OnPropertyChanged(GetPropertyName(property));
        }

        /// <summary>Имя свойства из выражения () => Name.</summary>
        protected string GetPropertyName<T>(Expression<Func<T>> property)
        {
            return GetMemberName(property.Body);
        }

        /// <summary>Имя свойства из выражения x => x.Name.</summary>
        protected string GetPropertyName<TObject, TProperty>(Expression<Func<TObject, TProperty>> property)
        {
            return GetMemberName(property.Body);
        }

        /// <summary>Закрывает единицу работы; незафиксированные изменения откатываются.</summary>
        public virtual void Dispose()
        {
            if (_unitOfWork != null)
            {
                _unitOfWork.Dispose();
                _unitOfWork = null;
            }
        }

        private static string GetMemberName(System.Linq.Expressions.Expression body)
        {
            // A value-type property used as object comes wrapped in a conversion.
            var unary = body as UnaryExpression;
            if (unary != null)
            {
                body = unary.Operand;
            }
            var member = body as MemberExpression;
            if (member == null)
            {
                throw new ArgumentException("The expression must name a property, as in () => Name or x => x.Name.");
            }
            return member.Member.Name;
        }
    }
}
