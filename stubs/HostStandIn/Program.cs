// Stand-in for the programs the tool starts and this machine lacks: notepad.exe, EventMappingTool.exe
// and the help viewer. Copied under each of those names, it shows a window titled with its name
// that lists what it was given: the working folder, each argument, and the text of an argument
// that names a file.
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        StringBuilder text = new StringBuilder();
        text.AppendLine("Working folder: " + Environment.CurrentDirectory);
        foreach (string arg in args)
        {
            text.AppendLine("Argument: " + arg);
            if (File.Exists(arg))
                text.AppendLine(File.ReadAllText(arg));
        }

        Form form = new Form();
        form.Text = Path.GetFileName(Application.ExecutablePath);
        form.Size = new System.Drawing.Size(640, 400);
        TextBox box = new TextBox();
        box.Multiline = true;
        box.ReadOnly = true;
        box.ScrollBars = ScrollBars.Both;
        box.Dock = DockStyle.Fill;
        box.Text = text.ToString();
        form.Controls.Add(box);
        Console.WriteLine(form.Text + ": " + string.Join(" ", args));
        Application.Run(form);
    }
}
