/*
 * A Windows Forms window with a Test button whose click builds a second instance through the
 * private constructor, reads that instance's private field by reflection, and reports it in
 * message boxes beside the value it was given. The public constructor builds the controls, while
 * the private one only sets fields.
 */
using System;
using Remotesoft.Obfuscator;

namespace FieldReflection
{
	public class ReflectionForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu;
		private int which;
		private System.Windows.Forms.Button testButton;

		private string name;
	
		/// <summary>
		/// Skips InitializeComponent, so the instance built here has no controls and is never
		/// shown; it only carries field values for RunTest.
		/// </summary>
		private ReflectionForm(int p)
		{
			this.which = p;
			this.name = "Jordan Example";
		}
	
		public ReflectionForm()
		{
			this.InitializeComponent();
		}
		private void RunTest()
		{
			// This local shadows the field, so the message prints it directly and again read back
			// through reflection, e.g. "You should see 1234, here: 1234".
			int which = 1234;
			ReflectionForm f = new ReflectionForm (which);
			try 
			{

				// NonPublic and Instance are both needed to find the private instance field; if
				// GetField returned null, GetValue would throw and the catch would show the
				// message.
				System.Reflection.FieldInfo fi = typeof (ReflectionForm).GetField( "which", System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic);
				System.Windows.Forms.MessageBox.Show ("You should see " + which + ", here: " + fi.GetValue (f));
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show (ex.Message);
			}
	
			try 
			{
				System.Reflection.FieldInfo fi = typeof (ReflectionForm).GetField( "which", System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic);
				System.Windows.Forms.MessageBox.Show ("You should see " + which + ", here: " + fi.GetValue (f));
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show (ex.Message);
			}
			// Code inside the class can read another instance's private field directly, so no
			// reflection is needed here.
			System.Windows.Forms.MessageBox.Show("name = "+f.name);
		}
	
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[ObfuscateMethod]
		private void InitializeComponent()
		{
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.testButton = new System.Windows.Forms.Button();
			// 
			// testButton
			// 
			this.testButton.Location = new System.Drawing.Point(64, 88);
			this.testButton.Size = new System.Drawing.Size(88, 24);
			this.testButton.Text = "Test";
			this.testButton.Click += new System.EventHandler(testButton_Click);
	
			// 
			// ReflectionForm
			// 
			this.Controls.Add(this.testButton);
			this.Menu = this.mainMenu;
			this.Text = "ReflectionTest";
		}
	
		/// <summary>
		/// The main entry point for this application.
		/// </summary>
		static void Main()
		{
			System.Windows.Forms.Application.Run(new ReflectionForm());
		}

		private void testButton_Click(object sender, System.EventArgs e)
		{
			RunTest();
		}
	}
}
