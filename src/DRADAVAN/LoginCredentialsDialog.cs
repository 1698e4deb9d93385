/*
 * A small modal form that asks for a user ID and a masked password. The caller can set UserID and
 * Password to fill the boxes in advance, then shows the form with ShowDialog, checks for
 * DialogResult.OK and reads the two properties back. The layout is fixed in pixels in the
 * constructor.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DRADAVAN
{
    /// <summary>
    /// Asks for a user ID and a password (masked). OK and Cancel give the DialogResult.
    /// </summary>
    public class LoginCredentialsDialog : Form
    {
        private Label L_UserID;
        private Label L_Password;
        private TextBox T_UserID;
        private TextBox T_Password;
        private Button B_OK;
        private Button B_Cancel;

        /// <summary>
        /// Reads and writes the text box directly, so the value is whatever the box holds at the
        /// moment of the call, even after Cancel; the caller must check the DialogResult before
        /// using it.
        /// </summary>
        public string UserID
        {
            get { return T_UserID.Text; }
            set { T_UserID.Text = value; }
        }

        public string Password
        {
            get { return T_Password.Text; }
            set { T_Password.Text = value; }
        }

        public LoginCredentialsDialog()  // Constructor
        {
            this.L_UserID = new Label();
            this.L_Password = new Label();
            this.T_UserID = new TextBox();
            this.T_Password = new TextBox();
            this.B_OK = new Button();
            this.B_Cancel = new Button();

            this.L_UserID.Location = new Point(10, 15);
            this.L_UserID.Size = new Size(70, 20);
            this.L_UserID.Text = "UserID:";
            this.T_UserID.Location = new Point(85, 12);
            this.T_UserID.Name = "T_UserID";
            this.T_UserID.Size = new Size(180, 20);

            this.L_Password.Location = new Point(10, 45);
            this.L_Password.Size = new Size(70, 20);
            this.L_Password.Text = "Password:";
            this.T_Password.Location = new Point(85, 42);
            this.T_Password.Name = "T_Password";
            this.T_Password.Size = new Size(180, 20);
            // Shows the system's mask character for each typed character, while Password still
            // returns the plain text.
            this.T_Password.UseSystemPasswordChar = true;

            // Setting a button's DialogResult closes the modal form with that result when the
            // button is clicked, so no Click handler is needed.
            this.B_OK.DialogResult = DialogResult.OK;
            this.B_OK.Location = new Point(85, 75);
            this.B_OK.Name = "B_OK";
            this.B_OK.Text = "OK";
            this.B_Cancel.DialogResult = DialogResult.Cancel;
            this.B_Cancel.Location = new Point(190, 75);
            this.B_Cancel.Name = "B_Cancel";
            this.B_Cancel.Text = "Cancel";

            // Enter presses OK and Escape presses Cancel, so the form can be used from the
            // keyboard alone.
            this.AcceptButton = this.B_OK;
            this.CancelButton = this.B_Cancel;
            this.ClientSize = new Size(280, 110);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // CenterParent centres the form on its owner when it is shown with ShowDialog.
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.AddRange(new Control[] { L_UserID, T_UserID, L_Password, T_Password, B_OK, B_Cancel });
        }
    }
}
