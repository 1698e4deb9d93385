using System.IO;
using System.Windows.Forms;

namespace DRADAVAN
{
    /// <summary>
    /// Base window of an application: BasicForm's status bar plus a main menu strip at the top left
    /// with a Tools menu that derived forms add their items to.
    /// </summary>
    public class BasicApp : BasicForm
    {
        protected MenuStrip MS_MainMenu;
        protected ToolStripMenuItem MI_MainMenu_Tools;

        public BasicApp()  // Constructor
        {
            this.MS_MainMenu = new MenuStrip();
            this.MI_MainMenu_Tools = new ToolStripMenuItem();
            this.MS_MainMenu.SuspendLayout();

            //** MI_MainMenu_Tools **
            this.MI_MainMenu_Tools.Name = "MI_MainMenu_Tools";
            this.MI_MainMenu_Tools.Text = "Tools";

            //** MS_MainMenu **
            this.MS_MainMenu.Dock = DockStyle.None;
            this.MS_MainMenu.Items.Add(this.MI_MainMenu_Tools);
            this.MS_MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MS_MainMenu.Name = "MS_MainMenu";
            this.MS_MainMenu.Size = new System.Drawing.Size(60, 24);
            this.MS_MainMenu.Text = "Main Menu";

            this.Controls.Add(this.MS_MainMenu);
            this.MS_MainMenu.ResumeLayout(false);
            this.MS_MainMenu.PerformLayout();
        }

        /// <summary>
        /// Replaces the user's configuration with the shipped default and reloads it.
        /// </summary>
        protected void MainMenu_Tools_ResetConfigFile()
        {
            File.Copy(Globals.ProgramDirectory + Globals.c_ConfigFilename, Globals.ConfigFile.Filename, true);
            Globals.ConfigFile.Load();
        }
    }
}
