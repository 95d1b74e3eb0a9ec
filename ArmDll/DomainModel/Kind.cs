using System;
using System.Collections.Generic;

namespace ArmDll.DomainModel
{
    /// <summary>
    /// Класс вида докумета
    /// </summary>
    public class Kind
    {
        #region Variables
        /// <summary>
        /// Идентификатор вида документа
        /// </summary>
        private long _id;
        
        /// <summary>
        /// Тип вида документа
        /// </summary>
        private Type _type;

        /// <summary>
        /// Имя вида документа
        /// </summary>
        private String _name;
        
        /// <summary>
        /// Множество карточек документов
        /// </summary>
        private IList<Card> _cards = new List<Card>();

        /// <summary>
        /// Множество органов принявших документы
        /// </summary>
        private IList<Subject> _subjects = new List<Subject>();
        #endregion

        #region Properties
        /// <summary>
        /// Свойство идентификатора вида документа
        /// </summary>
        public long id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// Свойство типа вида документа
        /// </summary>
        public Type type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// Свойство имени вида документа
        /// </summary>
        public String name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Свойство множества карточек документов
        /// </summary>
        public IList<Card> cards
        {
            // The setter may replace the list, including with null.
            get
            {
                return _cards;
            }
            set
            {
                _cards = value;
            }
        }
        
        /// <summary>
        /// Свойство множества органов принявших документы
        /// </summary>
        public IList<Subject> subjects
        {
            get
            {
                return _subjects;
            }
            set
            {
                _subjects = value;
            }
        }
        #endregion

        #region Собственные реализации

        /// <summary>
        /// Сравнивает два вида документов
        /// </summary>
        /// <param name="obj">Второй вид документов</param>
        /// <returns>Результат сравнения</returns>
        public override bool Equals(object obj)
        {
            // Kinds are equal when both type and name match; type must be set first, or the
            // comparison throws NullReferenceException.
            if (obj is Kind)
            {
                Kind k = (Kind)obj;
                if (type.Equals(k.type) && name == k.name)
                    return true;
                return false;
            }
            return false;
        }

        /// <summary>
        /// Возвращает хеш-код вида документа
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The hash uses name alone, which is consistent because equal kinds have equal names.
            // A null name gives 0.
            return name == null ? 0 : name.GetHashCode();
        }

        /// <summary>
        /// Возвращает строку имени вида документа
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns the name as it is, which can be null.
            return _name;
        }

        #endregion
    }
}
