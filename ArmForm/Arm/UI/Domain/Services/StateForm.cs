/*
 * Dialog for editing one State. The constructor copies the state's values into the controls, and
 * the read-only properties return the edited values after the dialog closes.
 */
using System.Windows.Forms;
using ArmDll.DomainModel;
using ArmDll.Helpers;

namespace Arm.UI.Domain.Services
{
    /// <summary>
    /// Статусы выбранных документов
    /// </summary>
    public partial class StateForm : Arm.Form.ArmForm
    {
        public StateForm(State state)
        {
            InitializeComponent();
            // The status list must be filled before the text is set below.
            cbState.Items.AddRange(StateValue.State);
            cbConform.Text = state.conform;
            // A null or empty stateNpa falls back to the configured DefaultState, so a state
            // without a status opens showing the default.
            cbState.Text = string.IsNullOrEmpty(state.stateNpa) ? ArmDll.Session.CurrentSession.programmSettings.DefaultState : state.stateNpa;
            chkWasSend.Checked = state.wasSend;
            chkServerProcessed.Checked = state.serverProcessed;
            chkIsReady.Checked = state.isReady;
        }

        internal string conform { get { return cbConform.Text; } }
        internal string stateNpa { get { return cbState.Text; } }
        internal bool wasSend { get { return chkWasSend.Checked; } }
        internal bool serverProcessed { get { return chkServerProcessed.Checked; } }
        internal bool isReady { get { return chkIsReady.Checked; } }
    }
}
