using System;
using System.Collections.Generic;
using Xunit;

namespace Nortemex.Tests
{
	/// <summary>
	/// The text rules the game display rests on: paging, input editing and history, word wrap
	/// and the marks the renderer reads. GameText owns a window, so it lives on the UI thread.
	/// </summary>
	public class GameTextTests
	{
		/// <summary>A new text waiting for input after the prompt "> ".</summary>
		private static GameText Prompted()
		{
			GameText text = new GameText();
			// "\r" ends a paragraph, so "prompt" is paragraph 0 and "> " with the input is
			// paragraph 1.
			text.Append("prompt\r> ");
			text.SetInputPosition();
			return text;
		}

		private static string Last(GameText text)
		{
			return text.Paragraphs[text.Paragraphs.Count - 1].ToString();
		}

		/// <summary>The columns of a text that carry the given mark.</summary>
		private static string Marks(AttributedText text, uint mark)
		{
			List<string> columns = new List<string>();
			for (int i = 0; i < text.GetLength(); i++)
				if ((text.Attributes[i] & mark) != 0)
					columns.Add(i.ToString());
			return String.Join(",", columns.ToArray());
		}

		private static List<string> Lines(List<AttributedText> lines)
		{
			List<string> texts = new List<string>();
			foreach (AttributedText line in lines)
				texts.Add(line.ToString().TrimEnd('\0', ' '));
			return texts;
		}

		[Fact]
		public void PagingShowsPagesThenTheTail()
		{
			TestProgram.Ui(delegate
			{
				GameText text = new GameText();
				string words = "";
				for (int i = 0; i < 24; i++)
					words += String.Format(" w{0:00}", i);
				// 9 lines at 12 columns: "Title", then "w00 w01 w02" ... "w21 w22 w23".
				text.Append("Title\r" + words.Substring(1));
				bool more;
				int change;

				List<string> page = Lines(text.GetOutput(4, 12, out more, out change));
				Assert.True(more);
				Assert.Equal(new string[] { "Title", "w00 w01 w02", "w03 w04 w05", "w06 w07 w08" }, page);

				// Marks the shown output as read, so the next call starts a new page after it.
				text.SetTextOffset();
				page = Lines(text.GetOutput(4, 12, out more, out change));
				Assert.True(more);
				Assert.Contains("w09 w10 w11", page);
				Assert.DoesNotContain("w03 w04 w05", page);

				text.SetTextOffset();
				page = Lines(text.GetOutput(4, 12, out more, out change));
				Assert.False(more);
				// The tail is the last four lines counted back from the end, not simply the lines
				// after the previous page.
				Assert.Equal(new string[] { "w12 w13 w14", "w15 w16 w17", "w18 w19 w20", "w21 w22 w23" }, page);
			});
		}

		[Fact]
		public void EditingStaysWithinTheInput()
		{
			TestProgram.Ui(delegate
			{
				GameText text = Prompted();
				// The trailing space holds the caret at the end of the input.
				Assert.Equal(">  ", Last(text));
				text.CaretIns("lok");
				text.CaretLeft();
				text.CaretIns('o');
				Assert.Equal("> look ", Last(text));

				// Home stops at the input start: neither Left nor Back reaches the prompt.
				text.CaretHome();
				text.CaretLeft();
				text.CaretBack();
				text.CaretDelete();
				// Home, Left and Back change nothing at the input start; only Delete removes the
				// "l".
				Assert.Equal("> ook ", Last(text));
				text.CaretIns('b');
				// The caret is after "b"; Right moves it past the first "o", so "r" gives "borok".
				text.CaretRight();
				text.CaretIns('r');
				Assert.Equal("> borok ", Last(text));

				// End stands on the caret space: Right stays, Delete keeps it, Back takes the "k".
				text.CaretEnd();
				text.CaretRight();
				text.CaretDelete();
				text.CaretBack();
				Assert.Equal("> boro ", Last(text));
				text.CaretIns("w  ");
				// Trailing spaces and the caret space are dropped once the input is taken.
				Assert.Equal("borow", text.GetInput());
				Assert.Equal("> borow", Last(text));
			});
		}

		[Fact]
		public void InputIsCappedAt160Characters()
		{
			TestProgram.Ui(delegate
			{
				GameText text = Prompted();
				text.CaretIns(new string('a', 150));
				text.CaretIns(new string('b', 20));
				text.CaretIns('c');
				// 150 plus 20 is capped at 160: only 10 "b"s go in, and the "c" is refused.
				Assert.Equal(new string('a', 150) + new string('b', 10), text.GetInput());
			});
		}

		[Fact]
		public void HistoryRecallsCommandsUpAndDown()
		{
			TestProgram.Ui(delegate
			{
				GameText text = Prompted();
				foreach (string command in new string[] { "look", "take lamp" })
				{
					text.CaretIns(command);
					text.GetInput();
					text.Append("\rOK.\r> ");
					text.SetInputPosition();
				}

				text.HistoryUp();
				Assert.Equal("> take lamp ", Last(text));
				text.HistoryUp();
				// Up past the oldest command stays on it.
				text.HistoryUp();
				Assert.Equal("> look ", Last(text));
				text.HistoryDown();
				text.HistoryDown();
				Assert.Equal("> take lamp ", Last(text));
				// The recalled command is the input: typing goes on at its end.
				text.CaretIns('s');
				Assert.Equal("take lamps", text.GetInput());
			});
		}

		[Fact]
		public void CaretAndInputStartMarksStandWhereTheRendererDrawsThem()
		{
			TestProgram.Ui(delegate
			{
				GameText text = Prompted();
				AttributedText input = text.Paragraphs[1];
				// Both marks sit on column 2, right after "> ".
				Assert.Equal("2", Marks(input, AttributedText.ATTR_INPUT_START));
				Assert.Equal("2", Marks(input, AttributedText.ATTR_INPUT_CARET));

				text.CaretIns("go look");
				input = text.Paragraphs[1];
				Assert.Equal("2", Marks(input, AttributedText.ATTR_INPUT_START));
				// Seven characters typed move the caret to column 9, while the start mark stays
				// put.
				Assert.Equal("9", Marks(input, AttributedText.ATTR_INPUT_CARET));
				text.CaretHome();
				for (int i = 0; i < 4; i++)
					text.CaretRight();
				text.CaretIns("xy");
				text.CaretBack();
				input = text.Paragraphs[1];
				Assert.Equal("> go lxook ", input.ToString());
				Assert.Equal("2", Marks(input, AttributedText.ATTR_INPUT_START));
				// In "> go lxook" the caret follows the "x", at column 7.
				Assert.Equal("7", Marks(input, AttributedText.ATTR_INPUT_CARET));

				// Wrapped onto screen lines the marks follow their characters.
				bool more;
				int change;
				List<AttributedText> lines = text.GetOutput(3, 6, out more, out change);
				// At 6 columns the paragraph breaks after "> go". The caret at paragraph column 7
				// lands at column 2 of "lxook", which starts at column 5.
				Assert.Equal(new string[] { "prompt", "> go", "lxook" }, Lines(lines));
				Assert.Equal("2", Marks(lines[1], AttributedText.ATTR_INPUT_START));
				Assert.Equal("", Marks(lines[1], AttributedText.ATTR_INPUT_CARET));
				Assert.Equal("2", Marks(lines[2], AttributedText.ATTR_INPUT_CARET));

				// After Enter the input ends at its last character and no caret is left.
				text.GetInput();
				input = text.Paragraphs[1];
				// Column 9 is the final "k" of "> go lxook".
				Assert.Equal("9", Marks(input, AttributedText.ATTR_INPUT_END));
				Assert.Equal("", Marks(input, AttributedText.ATTR_INPUT_CARET));
			});
		}

		[Theory]
		[InlineData("hello world foo", 10, "hello|world foo")]
		[InlineData("one   two three", 5, "one|two|three")]
		[InlineData("abcdefghijkl", 5, "abcde|fghij|kl")]
		[InlineData("go to abcdefghij", 6, "go to|abcdef|ghij")]
		[InlineData("ab cdef", 6, "ab|cdef")]
		public void SplitParagraphWrapsAtWordsAndBreaksLongWords(string paragraph, int columns, string lines)
		{
			// A break swallows the spaces at it. A word longer than the line is cut at the column
			// count.
			Assert.Equal(lines.Split('|'), TextUtils.SplitParagraph(paragraph, columns));
		}

		[Fact]
		public void SplitParagraphsBottomUpKeepsTheLastLines()
		{
			List<AttributedText> paragraphs = new List<AttributedText>();
			paragraphs.Add(new AttributedText("first"));
			paragraphs.Add(new AttributedText("one two three four"));
			paragraphs.Add(new AttributedText("last"));
			// Bottom-up, only the last 3 lines are kept. Origin points back into the source:
			// "three" starts at column 8 of paragraph 1.
			List<AttributedText> lines = TextUtils.SplitParagraphs(paragraphs, 3, 9, false);
			Assert.Equal(new string[] { "three", "four", "last" }, Lines(lines));
			Assert.Equal(1, lines[0].Origin.Paragraph);
			Assert.Equal(8, lines[0].Origin.Column);
		}

		[Theory]
		[InlineData("<b>Title</b> rest", "<b>", "</b>", "Title")]
		[InlineData("Title: Cave;", "Title: ", ";", "Cave")]
		[InlineData("Title: Cave", "Title: ", ";", null)]
		[InlineData("Cave;", "Title: ", ";", null)]
		[InlineData("Title: ;", "Title: ", ";", null)]
		public void SubstringTakesTheTextBetweenMarkers(string text, string start, string end, string expected)
		{
			// null when either marker is missing or nothing lies between them.
			Assert.Equal(expected, TextUtils.Substring(text, start, end));
		}
	}
}
