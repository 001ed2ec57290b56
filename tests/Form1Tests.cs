/*
 * Drives Form1 only through its controls. List types a path into TextBox1 and clicks Button1, Pick
 * selects a ListView1 item by its text, and Files reads the names in TextBox3. Each Form1Tests
 * instance builds its own temporary tree, shows a new form, and deletes both in Dispose.
 * StartTests runs Main and closes the main form from a timer.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;
using 显示文件夹文件;
using 显示文件夹文件.My;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
	[Fact]
	public void MainShowsForm1AndEndsWhenItCloses()
	{
		Form main = null;
		bool shutdown = false;
		MyProject.Application.Shutdown += (s, e) => shutdown = true;
		// Run blocks in its message loop, so this timer's Tick is what closes the form from inside
		// that loop.
		var timer = new Timer { Interval = 300 };
		timer.Tick += (s, e) =>
		{
			timer.Stop();
			main = MyProject.Application.ApplicationContext.MainForm;
			main.Close();
		};
		timer.Start();
		// Returns only after the main form closes, which is when the asserts below can check what
		// the tick captured.
		MyApplication.Main(new string[0]);
		Assert.IsType<Form1>(main);
		Assert.True(shutdown);
	}
}

public class Form1Tests : IDisposable
{
	private readonly string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
	private readonly Form1 form = new Form1();

	public Form1Tests()
	{
		// Makes f1.txt and f2.txt in root, g1.txt and g2.txt in a1, and h1.txt in a2, and the
		// asserts match this layout.
		foreach (string file in new[] { "f1.txt", "f2.txt", "a1/g1.txt", "a1/g2.txt", "a2/h1.txt" })
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(root, file)));
			File.WriteAllText(Path.Combine(root, file), "");
		}
		// PerformClick raises Click only when the button can be selected, which needs the form to
		// be shown.
		form.Show();
	}

	public void Dispose()
	{
		form.Close();
		Directory.Delete(root, true);
	}

	private void List(string path)
	{
		form.TextBox1.Text = path;
		form.Button1.PerformClick();
	}

	private void Pick(string name)
	{
		// Single throws when no item has that text or several do, which fails the test.
		form.ListView1.Items.Cast<ListViewItem>().Single(i => i.Text == name).Selected = true;
	}

	[DllImport("libc")]
	private static extern int chmod(string path, int mode);

	[DllImport("libc")]
	private static extern int setfsuid(int uid);

	// Takes all rights from the subfolder and runs act with this thread's file-system user set to
	// nobody, so the folder cannot be read even when the tests run as root.
	private void Unreadable(string name, Action act)
	{
		chmod(Path.Combine(root, name), 0);
		// setfsuid returns the previous id, and the finally block restores it so later steps and
		// Dispose run with the old rights.
		int old = setfsuid(65534);
		try { act(); }
		finally { setfsuid(old); }
	}

	// The file names in TextBox3, sorted; the last line's CRLF leaves an empty piece first.
	private string[] Files()
	{
		// For example, "f2.txt\r\nf1.txt\r\n" splits into "f2.txt", "f1.txt" and "", which sort to
		// "", "f1.txt", "f2.txt".
		return form.TextBox3.Text.Split(new[] { "\r\n" }, StringSplitOptions.None).OrderBy(n => n).ToArray();
	}

	[Fact]
	public void ConfirmListsSubfoldersAndFiles()
	{
		List(root);
		var items = form.ListView1.Items.Cast<ListViewItem>().OrderBy(i => i.Text).ToArray();
		Assert.Equal(new[] { "a1", "a2" }, items.Select(i => i.Text));
		Assert.Equal(Path.Combine(root, "a1"), items[0].Tag);
		Assert.Equal(Path.Combine(root, "a1"), items[0].ToolTipText);
		// Only the root's own files are listed; g1.txt and h1.txt stay out until a subfolder is
		// picked.
		Assert.Equal(new[] { "", "f1.txt", "f2.txt" }, Files());
	}

	[Fact]
	public void ConfirmOnMissingOrUnreadableFolderKeepsBothLists()
	{
		List(root);
		List(Path.Combine(root, "missing"));
		Assert.Equal(2, form.ListView1.Items.Count);
		Assert.Equal(new[] { "", "f1.txt", "f2.txt" }, Files());
		Unreadable("a1", () => List(Path.Combine(root, "a1")));
		Assert.Equal(2, form.ListView1.Items.Count);
		Assert.Equal(new[] { "", "f1.txt", "f2.txt" }, Files());
		// After the failed confirms, the stale list still works, and picking a2 lists its files.
		Pick("a2");
		Assert.Equal(new[] { "", "h1.txt" }, Files());
	}

	[Fact]
	public void BrowseOkFillsPathAndCancelKeepsIt()
	{
		form.FolderBrowserDialog1.SelectedPath = root;
		Browse("OK");
		Assert.Equal(root, form.TextBox1.Text);
		// OK only fills the path. Nothing is listed until Button1 is clicked.
		Assert.Empty(form.ListView1.Items);
		form.TextBox1.Text = "typed";
		Browse("Cancel");
		Assert.Equal("typed", form.TextBox1.Text);
	}

	// Clicks Button5 and answers the folder dialog with its button of that text.
	private void Browse(string answer)
	{
		var timer = new Timer { Interval = 300 };
		timer.Tick += (s, e) =>
		{
			timer.Stop();
			// The dialog is found as the only open form that is not the test's form.
			Form dialog = Application.OpenForms.Cast<Form>().Single(f => f != form);
			dialog.Controls.OfType<Button>().Single(b => b.Text == answer).PerformClick();
		};
		timer.Start();
		// The timer starts first because this click does not return while the dialog is open.
		form.Button5.PerformClick();
	}

	[Fact]
	public void PickingSubfolderListsItsFiles()
	{
		List(root);
		Pick("a1");
		Assert.Equal(new[] { "", "g1.txt", "g2.txt" }, Files());
	}

	[Fact]
	public void PickingVanishedOrUnreadableSubfolderKeepsFileList()
	{
		List(root);
		// Removing a2 after listing leaves a stale item that still points at the deleted folder.
		Directory.Delete(Path.Combine(root, "a2"), true);
		Pick("a2");
		Assert.Equal(new[] { "", "f1.txt", "f2.txt" }, Files());
		Unreadable("a1", () => Pick("a1"));
		Assert.Equal(new[] { "", "f1.txt", "f2.txt" }, Files());
	}

	[Fact]
	public void CopyFolderNamesJoinsThemByCrlf()
	{
		List(root);
		form.Button2.PerformClick();
		// Folder order is not fixed, so either order passes.
		Assert.Contains(Clipboard.GetText(), new[] { "a1\r\na2", "a2\r\na1" });
	}

	[Fact]
	public void CopyFileNamesCopiesFileList()
	{
		List(root);
		form.Button3.PerformClick();
		Assert.Equal(form.TextBox3.Text, Clipboard.GetText());
	}

	[Fact]
	public void CopyPathCopiesPickedFolderUntilNextConfirm()
	{
		List(root);
		Pick("a1");
		form.Button4.PerformClick();
		Assert.Equal(Path.Combine(root, "a1"), Clipboard.GetText());
		// Confirming again drops the picked folder, so Button4 has nothing to copy and the
		// clipboard keeps "kept".
		List(root);
		Clipboard.SetText("kept");
		form.Button4.PerformClick();
		Assert.Equal("kept", Clipboard.GetText());
	}

	[Fact]
	public void CopyButtonsLeaveClipboardAloneWhenNothingToCopy()
	{
		Clipboard.SetText("kept");
		form.Button2.PerformClick();
		form.Button3.PerformClick();
		form.Button4.PerformClick();
		Assert.Equal("kept", Clipboard.GetText());
	}
}
