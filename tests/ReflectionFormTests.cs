/*
 * Shows the form and, every 100 ms, collects the text of any other visible form and closes it,
 * while the Test button's click runs. The three message texts must appear in the order the boxes
 * were shown.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class ReflectionFormTests
{
    [Fact]
    public void TestButtonShowsThreeMessageBoxes()
    {
        List<string> texts = new List<string>();
        Form form = new FieldReflection.ReflectionForm();
        form.Show();
        // This WinForms timer ticks through the message loop, which each modal box runs, so it
        // fires while PerformClick is still blocked.
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += (sender, e) =>
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible).ToList())
            {
                // Mono's message box keeps the text it paints in this field.
                texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                // Closing the box ends its modal loop, and the click handler goes on to its next
                // message.
                box.Close();
            }
        };
        timer.Start();

        form.Controls.OfType<Button>().Single(b => b.Text == "Test").PerformClick();
        timer.Stop();
        form.Close();

        Assert.Equal(new[] { "You should see 1234, here: 1234", "You should see 1234, here: 1234", "name = Jordan Example" }, texts);
    }
}
