// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the Windows CE device's soft keyboard (SIP). This machine has a
// real keyboard and no soft keyboard to show, so the panel only keeps its Enabled state and tells of changes to it.
using System;
using System.ComponentModel;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        bool enabled;

        public InputPanel(IContainer container)
        {
            if (container != null) container.Add(this);
        }

        /// The keyboard is shown while Enabled is true; each change raises EnabledChanged.
        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled == value) return;
                enabled = value;
                if (EnabledChanged != null) EnabledChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler EnabledChanged;
    }
}
