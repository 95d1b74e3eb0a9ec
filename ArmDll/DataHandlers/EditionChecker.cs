/*
 * Checks an edition before use: a date later than the current local time shows a dialog and yields
 * false, and an empty document byte array throws instead.
 */
using System;
using ArmDll.DomainModel;
using ArmDll.Forms;

namespace ArmDll.DataHandlers
{
public class EditionChecker
{
	public bool checkEditionDate(DateTime editionDate)
	{
		if (editionDate.CompareTo(DateTime.Now) > 0)
		{
			ValidationForm.ShowDialog("Дата редакции не может быть в будущем");
			return false;
		}
		return true;
	}
	/// <summary>
	/// Проверка на пустой документ
	/// </summary>
	public void checkOnEmptyDocument(byte[] documentArray)
	{
		if (documentArray.Length == 0)
		{
		   throw (new Exception("Документ пуст"));
		}
	}

	public bool checkEdition(Edition edition)
	{
		if (!checkEditionDate(edition.date)) return false;
		// Only reached after the date passes, so a future date never reaches the empty-document
		// check.
		checkOnEmptyDocument(edition.wordDocument);
		return true;
	}
   }

}
