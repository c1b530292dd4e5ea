using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GenericAdmin.Configuration.UserControls
{
    /// <summary>
    /// Base of the panels shown on the right of the tree. A panel raises its update event when the
    /// data it shows changed, so its tree node can follow.
    /// </summary>
    public class ConfPanel : UserControl
    {
        internal delegate void UpdateDataHandler(object sender, UpdateEvent e);

        internal event UpdateDataHandler UpdateDataEvent;

        public ConfPanel()
        {
            Dock = DockStyle.Fill;
            Validating += ConfPanel_Validating;
        }

        /// <summary>
        /// The size the panels are laid out for; docked, they grow with the window.
        /// </summary>
        protected override Size DefaultSize
        {
            get { return new Size(520, 640); }
        }

        /// <summary>
        /// Set panel for new data.
        /// </summary>
        public virtual void SetConfigurationData(object data)
        {
        }

        /// <summary>
        /// Saves all data in the panel.
        /// </summary>
        public virtual void SaveData()
        {
        }

        /// <summary>
        /// Check validity of fields in the panel.
        /// </summary>
        public virtual bool ValidateInput()
        {
            return true;
        }

        /// <summary>
        /// Reloads the panel from its data.
        /// </summary>
        public virtual void RefreshData()
        {
        }

        /// <summary>
        /// Brings the panel up to date before it is shown.
        /// </summary>
        public virtual void UpdateUserData()
        {
            RefreshData();
        }

        /// <summary>
        /// Called when another tree node is about to be selected.
        /// </summary>
        public virtual void PanelLeave()
        {
            SaveData();
        }

        protected void FireUpdateDataEvent()
        {
            if (UpdateDataEvent != null)
                UpdateDataEvent(this, new UpdateEvent());
        }

        private void ConfPanel_Validating(object sender, CancelEventArgs e)
        {
            e.Cancel = !ValidateInput();
        }
    }
}
