/*
 * Validates a publication record field by field, showing a modal ValidationForm message for the
 * first problem found and returning false; checkAddition runs the date, number and source-name
 * checks in that order, so the user sees at most one message.
 */
using System;
using ArmDll.DomainModel;
using ArmDll.Forms;
using ArmDll.Helpers;

namespace ArmDll.DataHandlers
{
    class AdditionChecker
    {
        public bool checkSource(string source)
        {
            if (source.Length == 0)
            {
                ValidationForm.ShowDialog("Название источника дополнения не заполнено");
                return false;
            }
            if (StringChecker.isStringLengthGreaterThan(source, 1024))
            {
                ValidationForm.ShowDialog("Превышена длина названия источника дополнения в карточке НПА");
                return false;
            }
            return true;
        }

        public bool checkNum(string num)
        {
            if (num.Length == 0)
            {
                ValidationForm.ShowDialog("Регистрационный номер дополнения пуст");
                return false;
            }
            if (StringChecker.isStringLengthGreaterThan(num, 50))
            {
                ValidationForm.ShowDialog("Превышена длина регистрационного номера дополнения в карточке НПА");
                return false;
            }
            return true;
        }
        public bool checkAdditionDate(DateTime additionDate)
        {
            // The date is compared with the current time, not today's date, so a date later today
            // already counts as future.
            if (additionDate.CompareTo(DateTime.Now) > 0)
            {
                ValidationForm.ShowDialog("Дата обнородования или опубликования не может быть в будущем");
                return false;
            }
            return true;
        }
        public bool checkAddition(Publication addition)
        {
            // Each check shows its own dialog, so this order decides which message appears when
            // several fields are wrong.
            if (!checkAdditionDate(addition.date)) return false;
            if (!checkNum(addition.number)) return false;
            if (!checkSource(addition.source.name)) return false;
            return true;
        }
    }
}
