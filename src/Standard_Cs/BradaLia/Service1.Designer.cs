using System.ComponentModel;

namespace BradaLia
{
    partial class Service1
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Component Designer generated code

        private void InitializeComponent()
        {
            this.ServiceName = "Service1";
        }

		#endregion
    }
}
