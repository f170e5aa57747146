using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Nortemex.Tests
{
	public class L9CutTests
	{
		[Fact]
		public void ExtractionWritesTheOutputAndReportsErrors()
		{
			string input = TestProgram.NewGame("A small cave.");
			string output = Path.Combine(TestProgram.NewFolder(), "out.dat");
			// The third argument shows up in the report as "Remove protection".
			string report = L9Cut.ExtractDatafile(input, output, true);
			Assert.Equal("A small cave.", File.ReadAllText(output));
			// 13 is the byte length of "A small cave.".
			Assert.Contains("Bytes written: 13", report);
			Assert.Contains("Remove protection: yes", report);

			report = L9Cut.ExtractDatafile(input + ".none", output, false);
			Assert.Contains("Error: cannot open input file", report);
		}

		[Fact]
		public void GameTitleComesFromL9Cut()
		{
			string game = Path.Combine(TestProgram.NewFolder(), "emerald.dat");
			File.WriteAllText(game, "An isle.");
			// For this file name the title is the name capitalised, without its extension.
			Assert.Equal("Emerald", L9Cut.GetGameTitle(game));
		}

		[Fact]
		public void DialogEnablesExecuteAndShowsTheReport()
		{
			string input = TestProgram.NewGame("A small cave.");
			TestProgram.UseDialog("menuItemL9Cut", "L9Cut", delegate(Form dialog)
			{
				Button execute = TestProgram.Field<Button>(dialog, "buttonExecute");
				TextBox inputBox = TestProgram.Field<TextBox>(dialog, "textBoxInput");
				RadioButton detected = TestProgram.Field<RadioButton>(dialog, "radioButtonDetectedDatafiles");
				// Execute needs both an input and an output before it is enabled.
				Assert.False(execute.Enabled);
				inputBox.Text = input;
				Assert.False(execute.Enabled);
				TestProgram.Field<TextBox>(dialog, "textBoxOutput").Text = input + ".out";
				Assert.True(execute.Enabled);

				// The detected-datafiles mode clears the input box and does not need one. Typing
				// an input again leaves that mode.
				detected.Checked = true;
				Assert.True(execute.Enabled);
				Assert.Equal("", inputBox.Text);
				execute.PerformClick();
				Assert.Contains("Detected datafiles:", TestProgram.Field<RichTextBox>(dialog, "richTextBoxOutput").Text);

				inputBox.Text = input;
				Assert.False(detected.Checked);
				Assert.False(execute.Enabled);
				TestProgram.Field<Button>(dialog, "buttonClose").PerformClick();
			});
		}
	}
}
