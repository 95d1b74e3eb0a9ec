/*
 * Fills WinForms grids with one page of records from a list of ids. Each method clears the grid,
 * takes the slice of ids from page*count up to count entries, loads each record through an ORM
 * manager, and writes one row per record into named columns. Card rows get a multi-line status
 * text and a title text, and cards found in the not-signed list get a coloured row number. Report
 * rows get a single description line.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ArmDll.DomainModel;
using ArmDll.Services.ORM;
using ArmDll;
using System.Collections;
using System.Drawing;
namespace ArmDll.Helpers
{
    public  class FormFiller
    {
        /// <summary>
        /// The grid must have columns named id, State, NpaName and row_index; entries in inLineList
        /// must be boxed long ids, since each one is unboxed with a long cast.
        /// </summary>
        public void fillCardRows(DataGridView CurrentView, IList inLineList, int page, int count)
        {
            CurrentView.Rows.Clear();
            if (inLineList.Count == 0) return;
            CardORMManager cardOrmManager=new CardORMManager();
            Card curCard;
            // Fetched once before the loop, so each row only does a list Contains on the card id
            // instead of a query.
            List<long> notSignedCardsId = cardOrmManager.getNotSignDocs();
            for (int i = 0; i < count; i++)
            {
                // Stops when the slice runs past the end of the list; for example a 25-item list
                // with page 2 and count 10 reads entries 20 to 24 and returns at i = 5. The test
                // is an equality, so page*count must not exceed the list count.
                if (page*count + i == inLineList.Count) return;
                curCard = cardOrmManager.viewcard((long)inLineList[page*count + i]);
                bool signedCard=true;
                if (notSignedCardsId.Contains(curCard.id))
                    signedCard = false;
                // Built as a first line of sent and ready flags joined by a comma, then each
                // further part is preceded by two new lines so that a blank line separates the
                // parts.
                string state = "";
                #region state
                if (curCard.state.wasSend)
                    state += "Выгружен";
                else state += "Не выгружен";

                state += ", ";

                if (curCard.state.isReady)
                    state += "готов к выгрузке";
                else state += "на редактировании";

                // A null or empty action status is replaced by fixed wording, so this part is
                // always present; the conformity part below works the same way.
                if (curCard.state.stateNpa != null && curCard.state.stateNpa !="")
                {
                    state += System.Environment.NewLine;
                    state += System.Environment.NewLine + curCard.state.stateNpa;
                }
                else
                {
                    state += System.Environment.NewLine;
                    state += System.Environment.NewLine + "Статус действия не установлен";
                }

                if (curCard.state.conform != null && curCard.state.conform != "")
                {
                    state += System.Environment.NewLine;
                    state += System.Environment.NewLine + curCard.state.conform;
                }
                else
                {
                    state += System.Environment.NewLine;
                    state += System.Environment.NewLine + "Статус соответствия не установлен";
                }

                // Only cards whose kind type is named additionInfo get the extra line, which shows
                // the report date when a report is attached and fixed wording otherwise.
                if (curCard.kind.type.name == "additionInfo")
                {
                    if (curCard.report == null)
                    {
                        state += System.Environment.NewLine;
                        state += System.Environment.NewLine + "Без акта приема-передачи";
                    }
                    else
                    {
                        state += System.Environment.NewLine;
                        state += System.Environment.NewLine + "В акте приема-передачи от " + curCard.report.date;
                    }
                }
                #endregion
                string npaName;
                #region npaName
                // Title text: kind name, adoption date, number and subject name on the first line,
                // then a blank line, then the card name.
                npaName = curCard.kind.name +" от ";
                npaName += curCard.adoption.date;
                npaName += " №" + curCard.adoption.number;
                npaName += " " + curCard.adoption.subject.name;

                npaName += System.Environment.NewLine;
                npaName += System.Environment.NewLine;
                npaName += curCard.name;
                #endregion

                int indx = CurrentView.Rows.Add();
                CurrentView.Rows[indx].Cells["id"].Value = curCard.id;
                CurrentView.Rows[indx].Cells["State"].Value = state;
                CurrentView.Rows[indx].Cells["NpaName"].Value = npaName;
                // The row number counts from 1 within the page, not across the whole list; the
                // second page of 10 starts again at 1.
                CurrentView.Rows[indx].Cells["row_index"].Value = (i+1);
                if (!signedCard)
                {
                    CurrentView.Rows[indx].Cells["row_index"].Style.BackColor = Color.Tomato;
                    CurrentView.Rows[indx].Cells["row_index"].Style.SelectionBackColor = Color.Firebrick;
                }

            }
            // Reached only when the loop runs all count rows; the early return at the end of the
            // list skips it.
            GC.Collect();
        }

        /// <summary>
        /// The grid must have columns named id, description and row_index. No separate empty check
        /// is needed here, because with an empty list and page 0 the end-of-list test returns at i
        /// = 0.
        /// </summary>
        public void fillAktsRows(DataGridView CurrentView, IList inLineList, int page, int count)
        {
            CurrentView.Rows.Clear();

            ReportORMManager ormManager=new ReportORMManager();
            Report curReport;
           
            for (int i = 0; i < count; i++)
            {
                if (page*count + i == inLineList.Count) return;
                curReport = ormManager.load((long)inLineList[page*count + i]);
                
                // The description gives the report id, its date, the number of cards it holds and
                // the sender and recipient names.
                string description = "Акт №" + curReport.id + " от " +curReport.date.ToString()+ " о приеме-передаче ";
                description += curReport.cards.Count+" документов между ";
                description += curReport.senderName + "(передавший) и ";
                description += curReport.recipientName + "(получивший)";
                
                int indx = CurrentView.Rows.Add();
                CurrentView.Rows[indx].Cells["id"].Value=curReport.id;
                CurrentView.Rows[indx].Cells["description"].Value = description;
                CurrentView.Rows[indx].Cells["row_index"].Value = (i+1);
                // Runs once per row inside the loop, not once after it.
                GC.Collect();
            }

        }
    }
}
