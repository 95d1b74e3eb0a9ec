/*
 * Validates an NPA card before it is used: adoption date, adoption number, adoption body, document
 * kind, document name, kind of adoption body and editions, checked in that order. Each check shows
 * a modal ValidationForm message and returns false at the first problem, so the user sees one
 * message at a time; editions are passed one by one to EditionChecker.
 */
using System;
using System.Collections.Generic;
using ArmDll.DomainModel;
using ArmDll.Forms;
using ArmDll.Helpers;

namespace ArmDll.DataHandlers
{
    class NPACardChecker
    {
        public bool checkCardIsFilledRight(Card card)
        {
            if (!checkAdoptionDate(card.adoption.date)) return false;
            if (!checkAdoptionNumber(card.adoption.number)) return false;
            if (!checkAdoptionSubject(card.adoption.subject)) return false;
            if (!checkDocKind(card.kind.name)) return false;
            if (!checkName(card.name)) return false;
            // This check reads subject.kind.name, so it runs after checkAdoptionSubject, which has
            // already rejected a null subject.
            if (!checkAdoptionKindSubject(card.adoption.subject.kind.name)) return false;
            if (!checkEditions(card.editions)) return false;
            return true;
        }
        public bool checkAdoptionKindSubject(string adoptionKindSubject)
        {
            if (StringChecker.isStringEmpty(adoptionKindSubject))
            {
                ValidationForm.ShowDialog("Укажите вид органа принятия в карточке НПА");
                return false;
            }
            return true;
        }
        public bool checkDocKind(string docKind)
        {
            if (StringChecker.isStringEmpty(docKind))
            {
                ValidationForm.ShowDialog("Укажите вид документа в карточке НПА");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Null is tested first so the name is read only from an existing subject; a subject with
        /// an empty name gets its own message.
        /// </summary>
        public bool checkAdoptionSubject(Subject adoptionSubject)
        {
            if (adoptionSubject == null)
            {
                ValidationForm.ShowDialog("Укажите орган принятия в карточке НПА");
                return false;
            }
            if (StringChecker.isStringEmpty(adoptionSubject.name))
            {
                ValidationForm.ShowDialog("Не заполнено имя органа принятия в карточке НПА");
                return false;
            }
            return true;
        }
        public bool checkAdoptionNumber(string adoptionNumber)
        {
            // Empty input gets its own message before the limit of 50 is tested.
            if (StringChecker.isStringEmpty(adoptionNumber))
            {
                ValidationForm.ShowDialog("Введите номер принятия в карточке НПА");
                return false;
            }
            if (StringChecker.isStringLengthGreaterThan(adoptionNumber, 50))
            {
                ValidationForm.ShowDialog("Превышена максимальная длина строки номера принятия в карточке НПА");
                return false;
            }
            return true;
        }
        public bool checkAdoptionDate(DateTime adoptionDate)
        {
            // The date is compared with the current time, so a date later today already counts as
            // future, while one earlier today or in the past passes.
            if (adoptionDate.CompareTo(DateTime.Now) > 0)
            {
                ValidationForm.ShowDialog("Дата принятия в карточке НПА не может быть в будущем");
                return false;
            }
            return true;
        }
        public bool checkName(string documentName)
        {
            if (StringChecker.isStringEmpty(documentName))
            {
                ValidationForm.ShowDialog("Введите название документа в карточке НПА");
                return false;
            }
            return true;
        }
        /// <summary>
        /// An empty list is rejected before EditionChecker is created; otherwise editions are
        /// checked in list order, and the first failing one stops the loop, leaving later editions
        /// unchecked.
        /// </summary>
        public bool checkEditions(IList<Edition> editions)
        {
            if (editions.Count == 0)
            {
                ValidationForm.ShowDialog("Добавьте хотя бы одну редакцию документа");
                return false;
            }
            EditionChecker checker = new EditionChecker();
            foreach (Edition e in editions)
            {
                if (!checker.checkEdition(e)) return false;
            }
            return true;
        }
    }
}
