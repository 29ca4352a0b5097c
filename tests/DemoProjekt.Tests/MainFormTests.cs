/*
 * Drives the main form end to end through its named controls and menu items, giving each test its
 * own new temporary company folder that Dispose deletes. The helpers find controls anywhere in the
 * form, fill text boxes and click buttons. Modal runs an action while a timer answers the dialogs
 * and message boxes it opens, and records the message texts so that tests can assert which errors
 * appeared and in what order. Tests run one at a time because the API keeps the open company and
 * its handles in static fields.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DemoApiCSharp;
using Xunit;

#endregion

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DemoProjekt.Tests
{
	/// <summary>
	/// Drives the main form as a user would, each test in its own fresh company folder.
	/// </summary>
	public class MainFormTests : IDisposable
	{
		/// <summary>
		/// The system folder is found by climbing five directories up from the test assembly's
		/// folder; its variant.txt is what the About test compares against.
		/// </summary>
		static readonly string sys = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/system"));
		/// <summary>
		/// Every button these tests expect to be disabled while no company is open and enabled
		/// after one is opened.
		/// </summary>
		static readonly string[] buttons = { "KUND_BN_ADD", "KUND_BN_DELETE", "KUND_BN_FIRST", "KUND_BN_NEXT", "KUND_BN_SHOW", "KUND_BN_UPDATE", "KFKT_BN_NEW", "KFKT_BN_LIST", "KFKT_BN_DEL" };
		/// <summary>
		/// A GUID in the name gives each test instance its own folder, so no two tests share a data
		/// file.
		/// </summary>
		readonly string ftg = Path.Combine(Path.GetTempPath(), "demoprojekt-" + Guid.NewGuid());
		readonly DemoProjektMainForm form = new DemoProjektMainForm();
		readonly List<string> messages = new List<string>();
		/// <summary>
		/// Matches the yyyy-MM-dd form in which AdkLongToDate writes dates.
		/// </summary>
		readonly string today = DateTime.Today.ToString("yyyy-MM-dd");
		
		public MainFormTests()
		{
			Directory.CreateDirectory(ftg);
			// Shown non-modally, so the test thread keeps running and can click the form's
			// controls directly.
			form.Show();
		}
		
		public void Dispose()
		{
			form.Dispose();
			// The recursive delete also removes the adkdata.xml that the API writes into the
			// company folder.
			Directory.Delete(ftg, true);
		}
		
		#region Helpers
		static Control Find(Control parent, string name)
		{
			// Single fails the test at once if a name is missing or occurs twice in the control
			// tree.
			return parent.Controls.Find(name, true).Single();
		}
		
		static void Press(Control parent, string name)
		{
			((Button) Find(parent, name)).PerformClick();
		}
		
		static void Fill(Control parent, params string[] nameValues)
		{
			// The arguments come in name/value pairs; for example, ("A", "1", "B", "2") sets A to
			// 1 and B to 2.
			for (int i = 0; i < nameValues.Length; i += 2) {
				Find(parent, nameValues[i]).Text = nameValues[i + 1];
			}
		}
		
		void Menu(string name)
		{
			// Searches only the items directly under each top-level menu, and the name must be
			// unique among them.
			form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Name == name).PerformClick();
		}
		
		ListView List(string name)
		{
			return (ListView) Find(form, name);
		}
		
		static string[] Row(ListViewItem item)
		{
			// The first subitem holds the item's own text, so the array gives every column from
			// left to right.
			return item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
		}
		
		static void Select(ListView list, int index)
		{
			list.Items[index].Focused = true;
			list.Items[index].Selected = true;
		}
		
		/// <summary>
		/// Runs action while a timer answers the modal windows it opens, newest first: a message box
		/// is closed and its text kept in messages, any other dialog gets the next answer, or is
		/// closed when none is left.
		/// </summary>
		void Modal(Action action, params Action<Form>[] answers)
		{
			Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
			// The dialog whose answer is still running, so that later ticks do not answer it a
			// second time.
			Form answering = null;
			// A Windows Forms timer ticks on the UI thread, and that thread keeps pumping messages
			// inside the modal loops that action starts.
			using (Timer timer = new Timer { Interval = 50 }) {
				timer.Tick += delegate {
					// OpenForms lists forms in the order they were opened, so the last visible one
					// other than the main form is the newest dialog.
					Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != form && f.Visible && !f.IsDisposed);
					if (top == null || top == answering) {
						return;
					}
					// Mono keeps the message box's text in this field of its own form.
					FieldInfo text = top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					if (text != null) {
						messages.Add(((string) text.GetValue(top)).Trim());
						// Closing the box ends its modal loop, so the code that showed it carries
						// on.
						top.Close();
					} else if (queue.Count > 0) {
						// Answered outside the tick, so that a message box it opens gets its own ticks.
						Action<Form> answer = queue.Dequeue();
						answering = top;
						// answering is cleared only after the answer has run. If the dialog is
						// still open, as after a refused save, the next tick gives it the next
						// answer.
						top.BeginInvoke((Action) delegate { answer(top); answering = null; });
					} else {
						// Closing a dialog that has no answer left makes its ShowDialog return
						// Cancel.
						top.Close();
					}
				};
				timer.Start();
				action();
			}
			// Every answer must have been used, so a dialog that never opened fails the test.
			Assert.Empty(queue);
		}
		
		void Open(string folder)
		{
			Modal(() => Menu("OpenFtg"), d => { Fill(d, "PSYS_BOX", sys, "PFTG_BOX", folder); Press(d, "BN_OK"); });
		}
		
		void AddCustomer(string nr, string namn, string tel)
		{
			Fill(form, "KUND_KUNDNR_BOX", nr, "KUND_NAMN_BOX", namn, "KUND_TELEFON_BOX", tel);
			// Run through Modal so that a refusal's message box is recorded and closed instead of
			// blocking the test.
			Modal(() => Press(form, "KUND_BN_ADD"));
		}
		
		void OpenWithCustomers()
		{
			Open(ftg);
			// Added out of order, 1002 before 1001, so tests can check that the register is kept
			// sorted by number.
			AddCustomer("1002", "Beta AB", "08-222");
			AddCustomer("1001", "Alfa AB", "08-111");
		}
		
		/// <summary>
		/// Fills the new-invoice dialog with two rows for kundnr and saves it.
		/// </summary>
		static void SaveInvoice(Form d, string kundnr)
		{
			Fill(d, "KUNDNR_BOX", kundnr, "ERREF_BOX", "Anna");
			Fill(d, "ARTNR_BOX", "A1", "BEN_BOX", "Skruv", "BESTANT_BOX", "10", "LEVANT_BOX", "8", "PRIS_BOX", "3");
			Press(d, "BN_ADDROW");
			// "x" does not parse, so this row is listed and saved with 0 delivered.
			Fill(d, "ARTNR_BOX", "B2", "BEN_BOX", "Mutter", "BESTANT_BOX", "5", "LEVANT_BOX", "x", "PRIS_BOX", "4");
			Press(d, "BN_ADDROW");
			Press(d, "BN_SAVE");
		}
		
		void NewInvoice(string kundnr)
		{
			((TabControl) Find(form, "tabControl1")).SelectedIndex = 1;
			Modal(() => Press(form, "KFKT_BN_NEW"), d => SaveInvoice(d, kundnr));
		}
		#endregion
		
		#region Company
		[Fact]
		public void OpenCompanyEnablesButtons()
		{
			Assert.All(buttons, b => Assert.False(Find(form, b).Enabled));
			Open(ftg);
			Assert.All(buttons, b => Assert.True(Find(form, b).Enabled));
			Assert.Empty(messages);
		}
		
		[Fact]
		public void OpenMissingFolderOrCancelOpensNothing()
		{
			// AdkOpen refuses a folder that does not exist, and its error text is the only message
			// shown.
			Open(Path.Combine(ftg, "saknas"));
			Assert.Equal(new[] { "Företaget kan inte öppnas" }, messages);
			// Cancelling after both boxes are filled must open nothing and show no further
			// message.
			Modal(() => Menu("OpenFtg"), d => { Fill(d, "PSYS_BOX", sys, "PFTG_BOX", ftg); Press(d, "BN_CANCEL"); });
			Assert.Single(messages);
			Assert.All(buttons, b => Assert.False(Find(form, b).Enabled));
		}
		
		[Fact]
		public void AboutShowsVariantLine()
		{
			Open(ftg);
			string shown = null;
			Modal(() => Menu("aboutToolStripMenuItem"), d => { shown = Find(d, "VARIANT_LABEL").Text; Press(d, "BN_OK"); });
			// AdkGetVariant reads only the first line of variant.txt, so that line is what the
			// label must show.
			Assert.Equal(File.ReadAllLines(Path.Combine(sys, "variant.txt"))[0], shown);
		}
		
		[Fact]
		public void CloseCompanyDisablesButtons()
		{
			Open(ftg);
			Menu("CloseFtg");
			Assert.All(buttons, b => Assert.False(Find(form, b).Enabled));
		}
		
		[Fact]
		public void AvslutaDisposesForm()
		{
			Open(ftg);
			Menu("avslutaToolStripMenuItem");
			Assert.True(form.IsDisposed);
		}
		
		[Fact]
		public void DataIsKeptAcrossCloseAndReopen()
		{
			OpenWithCustomers();
			NewInvoice("1002");
			Menu("CloseFtg");
			Open(ftg);
			((TabControl) Find(form, "tabControl1")).SelectedIndex = 0;
			Press(form, "KUND_BN_SHOW");
			// Reopening reads adkdata.xml back, and the customers come back sorted by number even
			// though 1002 was added first.
			Assert.Equal(new[] { "1001", "1002" }, List("KUNDLISTA").Items.Cast<ListViewItem>().Select(i => i.Text));
			((TabControl) Find(form, "tabControl1")).SelectedIndex = 1;
			Press(form, "KFKT_BN_LIST");
			// The invoice's customer name was copied from customer 1002 when the invoice was
			// added.
			Assert.Equal("Beta AB", List("FKT_LIST").Items[0].SubItems[1].Text);
		}
		
		[Fact]
		public void ListsStopOnReadError()
		{
			OpenWithCustomers();
			NewInvoice("1002");
			// The company is closed behind the form's back, so that reading the registers fails.
			AdkNetWrapper.Api.AdkClose();
			Modal(() => Press(form, "KFKT_BN_LIST"));
			((TabControl) Find(form, "tabControl1")).SelectedIndex = 0;
			Modal(() => Press(form, "KUND_BN_SHOW"));
			// After AdkClose each list button hits the not-open error once, and both lists stay
			// empty.
			Assert.Equal(new[] { "Inget företag är öppet", "Inget företag är öppet" }, messages);
			Assert.Empty(List("KUNDLISTA").Items);
			Assert.Empty(List("FKT_LIST").Items);
		}
		#endregion
		
		#region Customers
		[Fact]
		public void VisaKunderListsCustomersInNumberOrder()
		{
			OpenWithCustomers();
			Press(form, "KUND_BN_SHOW");
			ListView list = List("KUNDLISTA");
			Assert.Equal(new[] { "1001", "Alfa AB", "08-111" }, Row(list.Items[0]));
			Assert.Equal(new[] { "1002", "Beta AB", "08-222" }, Row(list.Items[1]));
			Assert.Empty(messages);
		}
		
		[Fact]
		public void SelectingCustomerFillsFields()
		{
			OpenWithCustomers();
			// The orgnr and the EU box are set before Gamma is added and cleared afterwards, so
			// selecting the row must bring them back from the stored record.
			Fill(form, "KUND_ORGNR_BOX", "556000-0001");
			((CheckBox) Find(form, "KUND_EU")).Checked = true;
			AddCustomer("1003", "Gamma AB", "");
			Fill(form, "KUND_KUNDNR_BOX", "", "KUND_NAMN_BOX", "", "KUND_ORGNR_BOX", "");
			((CheckBox) Find(form, "KUND_EU")).Checked = false;
			Press(form, "KUND_BN_SHOW");
			// Index 2 is Gamma AB, because 1003 sorts after 1001 and 1002.
			Select(List("KUNDLISTA"), 2);
			Assert.Equal("1003", Find(form, "KUND_KUNDNR_BOX").Text);
			Assert.Equal("Gamma AB", Find(form, "KUND_NAMN_BOX").Text);
			Assert.Equal("556000-0001", Find(form, "KUND_ORGNR_BOX").Text);
			Assert.True(((CheckBox) Find(form, "KUND_EU")).Checked);
			Assert.False(((CheckBox) Find(form, "KUND_EXPORT")).Checked);
		}
		
		[Fact]
		public void FirstAndNextStepThroughCustomersThenStop()
		{
			OpenWithCustomers();
			Modal(() => Press(form, "KUND_BN_FIRST"));
			Assert.Equal("1001", Find(form, "KUND_KUNDNR_BOX").Text);
			Modal(() => Press(form, "KUND_BN_NEXT"));
			Assert.Equal("Beta AB", Find(form, "KUND_NAMN_BOX").Text);
			// Past the last customer the next step finds no record: one message appears and the
			// fields keep 1002.
			Modal(() => Press(form, "KUND_BN_NEXT"));
			Assert.Equal(new[] { "Posten finns inte" }, messages);
			Assert.Equal("1002", Find(form, "KUND_KUNDNR_BOX").Text);
		}
		
		[Fact]
		public void UpdateChangesCustomer()
		{
			OpenWithCustomers();
			Press(form, "KUND_BN_SHOW");
			Select(List("KUNDLISTA"), 1);
			Fill(form, "KUND_TELEFON_BOX", "08-999");
			Modal(() => Press(form, "KUND_BN_UPDATE"));
			Assert.Equal(new[] { "1002", "Beta AB", "08-999" }, Row(List("KUNDLISTA").Items[1]));
			Assert.Empty(messages);
		}
		
		[Fact]
		public void DeleteRemovesCustomerAndShowsFirst()
		{
			OpenWithCustomers();
			Press(form, "KUND_BN_SHOW");
			Select(List("KUNDLISTA"), 1);
			Modal(() => Press(form, "KUND_BN_DELETE"));
			Assert.Equal("1001", List("KUNDLISTA").Items.Cast<ListViewItem>().Single().Text);
			Assert.Equal("Alfa AB", Find(form, "KUND_NAMN_BOX").Text);
			Assert.Empty(messages);
		}
		
		[Fact]
		public void AddingEmptyOrExistingCustomerNumberIsRefused()
		{
			OpenWithCustomers();
			Press(form, "KUND_BN_SHOW");
			AddCustomer("1001", "Annan AB", "");
			// A number of only white space counts as empty, so it is refused with a different text
			// than the duplicate 1001.
			AddCustomer(" ", "Tom AB", "");
			Assert.Equal(new[] { "Posten finns redan", "Kundnummer saknas" }, messages);
			Assert.Equal(new[] { "1001", "Alfa AB", "08-111" }, Row(List("KUNDLISTA").Items[0]));
			Assert.Equal(2, List("KUNDLISTA").Items.Count);
		}
		#endregion
		
		#region Invoices
		[Fact]
		public void NewInvoiceIsAddedWithNextNumber()
		{
			OpenWithCustomers();
			NewInvoice("1002");
			NewInvoice("1001");
			// The first number is 1, and each new invoice gets one more than the highest stored
			// number, whichever customer it is for.
			Assert.Equal(new[] { "1", "2" }, List("FKT_LIST").Items.Cast<ListViewItem>().Select(i => i.Text));
			Assert.Equal("Alfa AB", List("FKT_LIST").Items[1].SubItems[1].Text);
			Assert.Empty(messages);
		}
		
		[Fact]
		public void ListaShowsDatesAndTotals()
		{
			OpenWithCustomers();
			NewInvoice("1002");
			List("FKT_LIST").Items.Clear();
			Press(form, "KFKT_BN_LIST");
			string due = DateTime.Today.AddDays(30).ToString("yyyy-MM-dd");
			// Only the delivered quantity is priced: 8 × 3 + 0 × 4 = 24. The list was cleared
			// first, so this row comes from a fresh read.
			Assert.Equal(new[] { "1", "Beta AB", today, "24", due }, Row(List("FKT_LIST").Items.Cast<ListViewItem>().Single()));
		}
		
		[Fact]
		public void SelectingInvoiceShowsCustomerAndRows()
		{
			OpenWithCustomers();
			NewInvoice("1002");
			Select(List("FKT_LIST"), 0);
			Assert.Equal("1002", Find(form, "KFKT_KUNDNR_BOX").Text);
			Assert.Equal("Beta AB", Find(form, "KFKT_KUNDNAMN_BOX").Text);
			Assert.Equal("Anna", Find(form, "KFKT_ERREF_BOX").Text);
			ListView rows = List("FKT_ROWLIST");
			Assert.Equal(new[] { "A1", "Skruv", "10", "8" }, Row(rows.Items[0]));
			Assert.Equal(new[] { "B2", "Mutter", "5", "0" }, Row(rows.Items[1]));
		}
		
		[Fact]
		public void DeleteRemovesSelectedInvoice()
		{
			OpenWithCustomers();
			NewInvoice("1002");
			NewInvoice("1001");
			Select(List("FKT_LIST"), 0);
			Modal(() => Press(form, "KFKT_BN_DEL"));
			Assert.Equal("2", List("FKT_LIST").Items.Cast<ListViewItem>().Single().Text);
			Assert.Empty(messages);
		}
		
		[Fact]
		public void DeleteWithoutSelectedInvoiceAsksForOne()
		{
			Open(ftg);
			((TabControl) Find(form, "tabControl1")).SelectedIndex = 1;
			Modal(() => Press(form, "KFKT_BN_DEL"));
			Assert.Equal(new[] { "Du måste markera en faktura" }, messages);
		}
		
		[Fact]
		public void NewInvoiceForUnknownOrEmptyCustomerStaysOpen()
		{
			OpenWithCustomers();
			((TabControl) Find(form, "tabControl1")).SelectedIndex = 1;
			// Three answers go to one dialog. An unknown customer and an empty number are both
			// refused with the same text and leave the dialog open; Avbryt then closes it.
			Modal(() => Press(form, "KFKT_BN_NEW"), d => SaveInvoice(d, "9999"), d => { Fill(d, "KUNDNR_BOX", ""); Press(d, "BN_SAVE"); }, d => Press(d, "BN_CANCEL"));
			Modal(() => Press(form, "KFKT_BN_LIST"));
			// The third message comes from listing: with no invoice saved, the first read finds no
			// record.
			Assert.Equal(new[] { "Kunden finns inte", "Kunden finns inte", "Posten finns inte" }, messages);
			Assert.Empty(List("FKT_LIST").Items);
		}
		#endregion
	}
}
