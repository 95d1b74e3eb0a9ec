/*
 * When a publication type is picked, fills the source list with the sources for that kind and the
 * territory of the card's adopting body.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ArmDll.DomainModel;
using ArmDll.ISessionExtensions;
using ArmDll.Services.ORM;

namespace Arm.UI.Domain.Controls
{
    /// <summary>
    /// Публикация: вид и источник опубликования, номер, дата
    /// </summary>
    public partial class PublicationAttributesCardControl : UserControl
    {
        public PublicationAttributesCardControl()
        {
            InitializeComponent();
        }

        public Card Card { get; set; }

        private void cbPublicationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            object selected = cbPublicationType.SelectedItem;
            // With no card, no adopting body or no selection, the source list keeps its previous
            // items.
            if (Card == null || Card.adoption.subject == null || selected == null) return;
            // Type items are KeyValuePair<Kind, string>; the Kind key is passed as the kind of
            // source.
            SessionManager.getSession().fillPublicationSubj(cbPublicationSource, Card.adoption.subject.territory, ((KeyValuePair<Kind, string>)selected).Key);
        }
    }
}
