/*
 * Base control for a settings page that a host can save, cancel or check for changes; by default
 * nothing is saved and nothing counts as changed.
 */
using System.ComponentModel;
using System.Windows.Forms;


namespace QualeNia
{
    /// <summary>
    /// Summary description for ConfigControl.
    /// </summary>
    public class ConfigControl : CControlBase
    {
        // Required designer variable.
        private System.ComponentModel.Container components = null;

        public ConfigControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.BorderStyle = EBorderStyle.None;
            this.Name = "ConfigControl";

        }
        #endregion

        /// <summary>
        /// The default returns false and saves nothing; derived pages override Save, Cancel and
        /// isDirty.
        /// </summary>
        public virtual bool Save()
        {
            return false;
        }
        public virtual void Cancel()
        {

        }
        public virtual bool isDirty()
        {
            return false;
        }

    }
}
