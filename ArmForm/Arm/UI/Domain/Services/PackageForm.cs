/*
 * Dialog that collects options for exporting or importing a package. Callers show it, then read
 * the internal properties, each of which reads one control's current state.
 */
namespace Arm.UI.Domain.Services
{
    /// <summary>
    /// Параметры выгрузки и загрузки пакетов
    /// </summary>
    public partial class PackageForm : Arm.Form.ArmForm
    {
        public PackageForm(bool export)
        {
            InitializeComponent();
            gbCards.Visible = export;
            // In import mode the document choice and the server and file targets are hidden.
            chkToServer.Visible = chkToFile.Visible = export;
            Text = export ? "Выгрузка пакета" : "Загрузка пакета из файла";
            // Selecting the first item keeps stateMode at -1. With no selection SelectedIndex is
            // -1, and stateMode would return -2.
            cbMode.SelectedIndex = 0;
        }

        /// <summary>
        /// rbNotSent has no property. The three radio buttons share one group, so both selected and
        /// additionInfo being false means it is the checked one.
        /// </summary>
        internal bool selected { get { return rbSelected.Checked; } }
        internal bool additionInfo { get { return rbAdditionInfo.Checked; } }
        internal bool toServer { get { return chkToServer.Checked; } }
        internal bool toFile { get { return chkToFile.Checked; } }
        internal bool pdf { get { return chkPdf.Checked; } }
        internal bool withProjectEdition { get { return chkWithProject.Checked; } }

        /// <summary>
        /// -1: все документы пакета; 0 - анонсы, 1 - редакции, 2 - всё вместе
        /// </summary>
        internal int stateMode { get { return cbMode.SelectedIndex - 1; } }
    }
}
