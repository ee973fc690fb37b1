/*
 * Draws the language view of the page control: a scrolled table of language rows under a fixed
 * header column, a row of header buttons, and the fullscreen-close button. DrawLanguage lays out
 * the table and calls DrawLanguageRow for each visible row, then DrawLanguageColumn and
 * DrawLanguageButton for the header. The methods share state through fields: the hovered, selected
 * and default language items, and the one-based selected and hovered button indices. Each symbol
 * is a slice of MyImageStrip at an offset of index times MyImageItemSize.Width. Drawing order
 * matters because later calls paint over earlier ones.
 */
using System;
using TDDraw;
using TDDrawUser;

namespace MiveTix
{
	public partial class MiveTixPageControl
	{
		// ==========================================================================
		// Sprache
		// ==========================================================================

		/// <summary>
		/// Malt eine Sprachzeile
		/// </summary>
		private void DrawLanguageRow(MiveTixLanguageItem Item, int PosX, int PosY, int Width)
		{
			DrawTextLine(MyFont, Item.Name, PosX + MyLanguageTextPadding.Left, PosY + MyLanguageTextPadding.Top, MyLanguageTextColor);
			// The default language gets strip symbol 8 right after its name, whether or not the
			// row is hovered.
			if (MyLanguageDefaultItem == Item)
			{
				DrawImageAlpha(PosX + Item.NameWidth, PosY + MyLanguageButtonSymbolLocation.Y, MyImageItemSize.Width, MyImageItemSize.Height, MyImageStrip, 8 * MyImageItemSize.Width, 0);
			}
			if (MyLanguageHoverItem == Item)
			{
				// MyLanguageSelectButtonIndex is one-based, like the Index + 1 tests in
				// DrawLanguageButton, so subtracting one gives the symbol of the selected header
				// button, which the hovered row previews.
				int SymbolIndex = MyLanguageButtonSymbolArray[MyLanguageSelectButtonIndex - 1];
				int ShowX = PosX + MyLanguageButtonSymbolLocation.X;
				// In default-button mode the preview symbol moves next to the name, and the
				// selection mark stays at its usual spot. In any other mode the preview takes that
				// spot and the selection mark is not drawn.
				if (MyLanguageSelectButtonIndex == HOVERLANGUAGEITEMDEFAULT)
				{
					// Standardansicht

					ShowX = PosX + Item.NameWidth;
					if (MyLanguageSelectItem == Item)
					{
						DrawImageAlpha(PosX + MyLanguageButtonSymbolLocation.X, PosY + MyLanguageButtonSymbolLocation.Y, MyImageItemSize.Width, MyImageItemSize.Height, MyImageStrip, 2 * MyImageItemSize.Width, 0);
					}
				}
				// This is drawn after the default mark, so on the default row in default mode it
				// lands on the same X and paints over symbol 8.
				DrawImageAlpha(ShowX, PosY + MyLanguageButtonSymbolLocation.Y, MyImageItemSize.Width, MyImageItemSize.Height, MyImageStrip, SymbolIndex * MyImageItemSize.Width, 0);
				// The height is one more than the row height so that the frame's bottom edge
				// reaches y PosY + MyLanguageRowHeight, where unhovered rows draw their separator.
				DrawBorderLine(PosX, PosY, Width, MyLanguageRowHeight + 1, MyBorderSize, MyBorderSize, MyBorderSize, MyBorderSize, MyLanguageHoverBorderColor);
			}
			else
			{
				if (MyLanguageSelectItem == Item)
				{
					DrawImageAlpha(PosX + MyLanguageButtonSymbolLocation.X, PosY + MyLanguageButtonSymbolLocation.Y, MyImageItemSize.Width, MyImageItemSize.Height, MyImageStrip, 2 * MyImageItemSize.Width, 0);
				}
				// Unhovered rows get only a bottom separator: a single line for border size 1,
				// otherwise a band MyBorderSize high.
				if (MyBorderSize == 1)
				{
					DrawLineX(PosX, PosY + MyLanguageRowHeight, Width, MyLanguageBorderColor);
				}
				else
				{
					FillRectangle(PosX, PosY + MyLanguageRowHeight, Width, MyBorderSize, MyLanguageBorderColor);
				}
			}
		}

		/// <summary>
		/// Malt die Spaltenüberschrift der Sprachen. Tabellentitel-Spalte
		/// </summary>
		private void DrawLanguageColumn(int PosX, int PosY, int Width)
		{
			// The fill starts one pixel inside each edge, and the border drawn last in the End
			// color covers the outer edge.
			DrawLineXColorArray(PosX + 1, PosY + 1, Width - 2, MyLanguageDrawColor.ColorArray);
			DrawTextLine(MyFont, MyLanguageColumnText, PosX + MyLanguageColumnPadding.Left, PosY + MyLanguageColumnPadding.Top, MyLanguageTextColor);
			DrawBorderLine(PosX, PosY, Width, MyLanguageColumnHeight, MyBorderSize, MyBorderSize, MyBorderSize, MyBorderSize, MyLanguageDrawColor.End);
		}

		/// <summary>
		/// Malt einen Button im Style der Sprachanzeige
		/// </summary>
		private void DrawLanguageButton(int PosX, int PosY, int Index)
		{
			int WD = MyLanguageButtonWidthArray[Index];
			int Round_X = MyLanguageButtonRound.Width;
			int Round_Y = MyLanguageButtonRound.Height;
			int Symbol = MyLanguageButtonSymbolArray[Index];
			// The read-only branch and the disabled branch draw the same look: an outline in the
			// Middle color, the disable text color and a tinted symbol. Every button except Index
			// 0 is disabled while MyLanguageMainList is empty.
			if (MyReadOnly)
			{
				// Read only Anzeige

				DrawRectangleRoundSize(PosX, PosY, WD, MyLanguageButtonHeight, Round_X, Round_Y, MyBorderSize, MyLanguageDrawColor.Middle);
				DrawTextLine(MyFont, MyLanguageButtonTextArray[Index], PosX + MyLanguageButtonPadding.Left, PosY + MyLanguageButtonPadding.Top, MyLanguageDisableTextColor);
				DrawImageAlphaColor(PosX + MyLanguageButtonSymbolLocation.X, PosY + MyLanguageButtonSymbolLocation.Y, MyImageItemSize.Width, MyImageItemSize.Height, MyImageStrip, Symbol * MyImageItemSize.Width, 0, MyLanguageSelectBorderColor);
			}
			else if ((Index > 0) && (MyLanguageMainList.Count == 0))
			{
				// Edit Save-Modus

				DrawRectangleRoundSize(PosX, PosY, WD, MyLanguageButtonHeight, Round_X, Round_Y, MyBorderSize, MyLanguageDrawColor.Middle);
				DrawTextLine(MyFont, MyLanguageButtonTextArray[Index], PosX + MyLanguageButtonPadding.Left, PosY + MyLanguageButtonPadding.Top, MyLanguageDisableTextColor);
				DrawImageAlphaColor(PosX + MyLanguageButtonSymbolLocation.X, PosY + MyLanguageButtonSymbolLocation.Y, MyImageItemSize.Width, MyImageItemSize.Height, MyImageStrip, Symbol * MyImageItemSize.Width, 0, MyLanguageSelectBorderColor);
			}
			else
			{
				// aktiv

				uint Color = MyLanguageDrawColor.End;
				// Index + 1 is used because the select and hover indices are one-based; the first
				// button (Index 0) is selected when MyLanguageSelectButtonIndex is 1. A selected
				// button gets the Begin-color fill.
				if (MyLanguageSelectButtonIndex == Index + 1)
				{
					FillRectangleRound(PosX, PosY, WD, MyLanguageButtonHeight, Round_X, Round_Y, MyLanguageDrawColor.Begin);
					Color = MyLanguageSelectBorderColor;
				}
				// The hover test comes after the selection test, so hover sets the border color of
				// a selected button while its fill stays.
				if (MyLanguageHoverIndex == Index + 1)
				{
					Color = MyLanguageHoverBorderColor;
				}
				DrawRectangleRoundSize(PosX, PosY, WD, MyLanguageButtonHeight, Round_X, Round_Y, MyBorderSize, Color);
				DrawTextLine(MyFont, MyLanguageButtonTextArray[Index], PosX + MyLanguageButtonPadding.Left, PosY + MyLanguageButtonPadding.Top, MyLanguageTextColor);
				DrawImageAlpha(PosX + MyLanguageButtonSymbolLocation.X, PosY + MyLanguageButtonSymbolLocation.Y, MyImageItemSize.Width, MyImageItemSize.Height, MyImageStrip, Symbol * MyImageItemSize.Width, 0);
			}
		}

		/// <summary>
		/// Malt die Sprachanzeige
		/// </summary>
		private void DrawLanguage()
		{
			int ScrollX = MyScroll.PosX;
			int ScrollY = MyScroll.PosY;
			int Width = MyWidth;
			int Height = MyHeight;
			// The rows move with both scroll offsets. The header moves only with ScrollX, because
			// its Y is derived from the padding alone.
			int PosX = MyLanguageListPadding.Left - ScrollX;
			int PosY = MyLanguageListPadding.Top - ScrollY;

			// zeichne Backgroud

			int HG = MyLanguageList.Count * MyLanguageRowHeight;
			// This is the width between the paddings, but never less than MyLanguageListWidth,
			// even if the table then runs past the control's right edge.
			int WD = Width - MyLanguageListPadding.Horizontal;
			if (WD < MyLanguageListWidth)
			{
				WD = MyLanguageListWidth;
			}
			FillRectangle(PosX, PosY, WD, HG, MyLanguageBackColor);

			// Schatten

			int SPY = PosY;
			// The clamp keeps the bottom shadow from rising above the header line. With Top 40, HG
			// 200 and ScrollY 300, PosY is -260, SPY becomes -160, and the shadow sits at y 40.
			if (SPY < MyLanguageListPadding.Top - HG)
			{
				SPY = MyLanguageListPadding.Top - HG;
			}
			// The right shadow starts ColumnHeight higher so it also runs beside the header
			// column. The bottom shadow is shifted right by ShadowLocation.X so the two meet.
			FillRectangle(PosX + WD, SPY + MyLanguageShadowLocation.Y - MyLanguageColumnHeight, MyLanguageShadowLocation.X, HG + MyLanguageColumnHeight, MyLanguageShadowColor);
			FillRectangle(PosX + MyLanguageShadowLocation.X, SPY + HG, WD, MyLanguageShadowLocation.Y, MyLanguageShadowColor);

			// Border

			if (MyBorderSize == 1)
			{
				DrawLineY(PosX, PosY, HG, MyLanguageBorderColor);
				DrawLineY(PosX + WD - 1, PosY, HG, MyLanguageBorderColor);
			}
			else
			{
				FillRectangle(PosX, PosY, MyBorderSize, HG, MyLanguageBorderColor);
				FillRectangle(PosX + WD - MyBorderSize, PosY, MyBorderSize, HG, MyLanguageBorderColor);
			}

			// Position

			int PosLoop = ScrollY / MyLanguageRowHeight;
			if (PosLoop < 0)
			{
				PosLoop = 0;
			}
			// PosLoop is the first row that can be visible. With ScrollY 50 and row height 20 it
			// is row 2, starting at Top - 10, partly above the header. Negative scroll clamps to
			// row 0.
			PosY += PosLoop * MyLanguageRowHeight;
			// The count is the rows that fit below the header plus one for a partial row at the
			// bottom, capped at the list count. With Height 300, Top 40 and row 20 it is 14 rows.
			int PosMaxLoop = PosLoop + (Height - MyLanguageListPadding.Top) / MyLanguageRowHeight + 1;
			if (PosMaxLoop > MyLanguageList.Count)
			{
				PosMaxLoop = MyLanguageList.Count;
			}

			// zeichne Sprachen

			for (int Loop = PosLoop; Loop < PosMaxLoop; Loop++)
			{
				DrawLanguageRow(MyLanguageList[Loop], PosX, PosY, WD);
				PosY += MyLanguageRowHeight;
			}

			// zeichne Kopfzeilen-Hintergrund

			FillRectangle(PosX, 0, WD + MyLanguageShadowLocation.X, MyLanguageListPadding.Top - MyLanguageColumnHeight + MyLanguageShadowLocation.Y, MyBackColor);

			// zeichne Tabellentitelspalte

			int PosColumnY = MyLanguageListPadding.Top - MyLanguageColumnHeight;
			// The band above the header was just filled with MyBackColor after the rows, hiding
			// rows scrolled above the header. The header column is drawn over that band at a fixed
			// Y.
			DrawLanguageColumn(PosX, PosColumnY, WD);

			// zeichne Buttons

			int PosButtonX = PosX + MyLanguageColumnWidth;
			// This offset puts the button text at the same Y as the column text, because
			// PosColumnY + ColumnPadding.Top equals PosButtonY + ButtonPadding.Top.
			int PosButtonY = PosColumnY + MyLanguageColumnPadding.Top - MyLanguageButtonPadding.Top;
			for (int Loop = 0; Loop < MyLanguageButtonWidthArray.Length; Loop++)
			{
				DrawLanguageButton(PosButtonX, PosButtonY, Loop);
				PosButtonX += MyLanguageButtonWidthArray[Loop] + MyLanguageButtonDistance;
			}
		}

		// ==========================================================================
		// FullscreenClose
		// ==========================================================================

		/// <summary>
		/// Malt den Vollbild-Beenden Button im Darstellungsteil
		/// </summary>
		private void DrawFullScreenClose()
		{
			// Slot 4 of the player field array is the fullscreen-close button; if it is not
			// visible, nothing is drawn.
			TDField Field = MyPlayerFieldArray[4];
			if (!Field.Visible) return;
			DrawPlayerButton(4, Field.PosX, Field.PosY, Field.Symbol);
		}

	}
}
