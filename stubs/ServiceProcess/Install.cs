// Stand-in for System.Configuration.Install (the installer classes an install tool runs), which
// .NET on Linux does not have; only the members the services call. Install runs each child
// installer, then raises AfterInstall.
using System.Collections;
using System.Collections.Generic;

namespace System.Configuration.Install
{
    public delegate void InstallEventHandler(object sender, InstallEventArgs e);

    public class InstallEventArgs : EventArgs
    {
    }

    public class Installer
    {
        public List<Installer> Installers { get; } = new List<Installer>();

        public Installer Parent { get; private set; }

        public event InstallEventHandler AfterInstall;

        public virtual void Install(IDictionary stateSaver)
        {
            foreach (var installer in Installers)
            {
                installer.Parent = this;
                installer.Install(stateSaver);
            }
            AfterInstall?.Invoke(this, new InstallEventArgs());
        }
    }
}
