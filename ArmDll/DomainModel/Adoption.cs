using System;

namespace ArmDll.DomainModel
{
    /// <summary>
    /// Класс принятия документа
    /// </summary>
    public class Adoption
    {
        #region Variables

        /// <summary>
        /// Идентификатор принятия документа
        /// </summary>
        private long _id;

        /// <summary>
        /// Орган, принявший документ
        /// </summary>
        public Subject _subject;

        /// <summary>
        /// Номер документа
        /// </summary>
        public String _number;

        /// <summary>
        /// Дата принятия документа
        /// </summary>
        public DateTime _date;

        /// <summary>
        /// Карточка документа
        /// </summary>
        public Card _card;

        #endregion

        #region Properties

        /// <summary>
        /// Свойство карточки принятия документа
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
        /// Свойство принятия документа
        /// </summary>
        public Subject subject
        {
            get
            {
                return _subject;
            }
            set
            {
                _subject = value;
            }
        }

        /// <summary>
        /// Свойство номера принятия документа
        /// </summary>
        public String number
        {
            get
            {
                return _number;
            }
            set
            {
                _number = value;
            }
        }

        /// <summary>
        /// Свойство даты принятия документа
        /// </summary>
        public DateTime date
        {
            get
            {
                return _date;
            }
            set
            {
                _date = value;
            }
        }

        /// <summary>
        /// Свойство карточки принятия документа
        /// </summary>
        public Card card
        {
            get
            {
                return _card;
            }
            set
            {
                _card = value;
            }
        }

        #endregion

        #region Собственные реализации

        /// <summary>
        /// Сравнивает два объекта принятия документов
        /// </summary>
        /// <param name="obj">Второй объект принятия документов</param>
        /// <returns>Результат сравнения</returns>
        public override bool Equals(object obj)
        {
            // Card is not part of the comparison. this.subject must be set, because its Equals is
            // called directly, while number is compared by string value.
            if (obj is Adoption)
            {
                Adoption a= (Adoption)obj;
                // Dates are compared by their ToString() text, so times that differ only in
                // milliseconds count as equal. For example, 10:00:00.100 and 10:00:00.900 match.
                if (this.id== a.id
                    && this.number== a.number
                    && this.subject.Equals(a.subject)
                    && this.date.ToString()==a.date.ToString()
                    )
                    return true;
                return false;
            }
            return false;
        }

        /// <summary>
        /// Возвращает хеш-код объекта принятия документов
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Only id is hashed, so objects that are equal, and therefore share an id, always get
            // the same hash code.
            return this.id.GetHashCode();
        }
        #endregion
    }


}
