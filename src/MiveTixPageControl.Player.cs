/*
 * Runs the read-only page view's embedded media player and its full-screen mode, and also keeps
 * the language lists and cursor tips. PlayerBegin takes the hovered player item and either reuses
 * a cached download or starts one; otherwise it starts the worker thread for the media type, and
 * PlayerStart lays out the player rectangles. Play, pause, volume and seek calls then go to that
 * same worker, chosen by PlayerMemory.Type. The strip buttons sit at fixed indexes in
 * MyPlayerFieldArray and are placed by PlayerMakeStrip. FullScreenBegin saves the player
 * rectangles and the scroll offset that FullScreenEnd restores, and ReadOnlyEnd tears both down
 * before it removes the download folder.
 */
using IOSystem;
using TDDraw;
using TDDrawUser;
using TDMedia;
using TDMediaPlayer;
using TDPicturePaint;
using TDTextWriter;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MiveTix
{
	public partial class MiveTixPageControl : TDDrawControl
	{
		/// <summary>
		/// Puts the tip over the player field at Index by adding the display rectangle's origin to
		/// the field position and converting the result to screen coordinates, then sets the
		/// cursor. The tip item is created once and reused for later tips.
		/// </summary>
		private void ShowCursorTipPlayerField(Cursor Cursor, int Index, string Text)
		{
			if (MyTipItem == null)
			{
				MyTipItem = new TDTipItem();
			}
			TDField Field = MyPlayerFieldArray[Index];
			MyTipItem.ScreenPoint = MyDevice.PointToScreen(MyDisplayRect.X + Field.PosX, MyDisplayRect.Y + Field.PosY);
			MyTipItem.ScreenSize = Field.Size;
			MyTipItem.Text = Text;
			TDTipWindow.ShowTip(MyTipItem, 1000);
			MyDevice.Cursor = Cursor;
		}

		private void ReadOnlyBegin()
		{
			StartImageDownload();
		}

		/// <summary>
		/// Order matters here. FullScreenEnd, for a player item, calls PlayerMakeStrip and
		/// PlayerResize, which read MyPlayerItem, so it must run before PlayerEnd clears that item.
		/// The folder is removed only after PlayerEnd has saved any finished download into it.
		/// </summary>
		private void ReadOnlyEnd()
		{
			CloseImageDownload();
			FullScreenEnd();
			PlayerEnd();
			PlayerRemoveFolder();
			if (MyPage != null)
			{
				// Runs both image threads over the current page's field and page image lists, and
				// is skipped when no page is loaded.
				RunFieldImageThread(true, MyPage.GetImageList());
				RunPageImageThread(true, MyPage.GetPageImageList());
			}
		}

		/// <summary>
		/// Index 1 selects the install list, and any other value selects the main list. The list is
		/// sorted and its size recomputed only when it changes or Always is set. For example, 4
		/// rows of 20 plus padding 10 give a height of 90.
		/// </summary>
		private void UpdateLanguageList(bool Always, bool UpdateList, int Index)
		{
			// Stored before the list check, so the selected button follows Index even when the
			// list itself stays the same.
			MyLanguageSelectButtonIndex = Index;
			List<MiveTixLanguageItem> LanguageList = MyLanguageMainList;
			if (Index == 1)
			{
				LanguageList = MyLanguageInstallList;
			}
			if (Always || MyLanguageList != LanguageList)
			{
				MyLanguageList = LanguageList;
				MyLanguageList.Sort();
				MyLanguageSize = new Size(MyLanguageListPadding.Horizontal + MyLanguageListWidth, MyLanguageListPadding.Vertical + MyLanguageList.Count * MyLanguageRowHeight);
				// When UpdateList is false the size is still recomputed, but refreshing the list
				// is left to the caller.
				if (UpdateList)
				{
					this.UpdateList();
				}
			}
		}

		/// <summary>
		/// Rebuilds the main list from those installed languages whose Letter is a key of
		/// MyMainItem.LanguageDictionary, and moves them out of the install list rather than
		/// copying them. The current main items are first merged back into the install list, and
		/// the select and default items are cleared so that the second pass can find them again.
		/// For example, install {a,b,c} with dictionary keys {b,c} ends as main {b,c} and install
		/// {a}.
		/// </summary>
		private void InstallLanguageList()
		{
			if (MyLanguageMainList.Count > 0)
			{
				MyLanguageInstallList.AddRange(MyLanguageMainList);
				MyLanguageMainList.Clear();
				MyLanguageSelectItem = null;
				MyLanguageDefaultItem = null;
			}
			// An empty dictionary leaves the main list empty and reports no display language by
			// raising the event with null.
			if (MyMainItem.LanguageDictionary.Count == 0)
			{
				if (LanguageDisplayEvent != null)
				{
					LanguageDisplayEvent(null);
				}
			}
			else
			{
				// Matches are collected first and removed in a second pass, because removing from
				// MyLanguageInstallList while enumerating it would make List<T> throw
				// InvalidOperationException.
				var enumerator = MyLanguageInstallList.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						MiveTixLanguageItem LanguageItem = enumerator.Current;
						if (MyMainItem.LanguageDictionary.ContainsKey(LanguageItem.Letter))
						{
							MyLanguageMainList.Add(LanguageItem);
						}
					}
				}
				finally
				{
					enumerator.Dispose();
				}
				var mainEnumerator = MyLanguageMainList.GetEnumerator();
				try
				{
					while (mainEnumerator.MoveNext())
					{
						MiveTixLanguageItem LanguageItem = mainEnumerator.Current;
						MyLanguageInstallList.Remove(LanguageItem);
						// The display event fires only for the item matching LanguageLetter. If no
						// item matches, no event is raised and the select item is not set here.
						if (LanguageItem.Letter == MyMainItem.LanguageLetter)
						{
							MyLanguageSelectItem = LanguageItem;
							if (LanguageDisplayEvent != null)
							{
								LanguageDisplayEvent(LanguageItem);
							}
						}
						if (LanguageItem.Letter == MyMainItem.LanguageDefaultLetter)
						{
							MyLanguageDefaultItem = LanguageItem;
						}
					}
				}
				finally
				{
					mainEnumerator.Dispose();
				}
			}
		}

		/// <summary>
		/// Shows one page item full screen. For an image it first loads a bitmap and returns early,
		/// leaving full screen off, when nothing can be loaded. For a player it backs up the inline
		/// rectangles that FullScreenEnd restores. The scroll offset is saved and the scroll limits
		/// are zeroed before OnResize and UpdatePaint lay out and repaint the view.
		/// </summary>
		private void FullScreenBegin(TDHelpPageItem Item)
		{
			switch (Item.Item.Type)
			{
				case TDHelpPageType.Image:
					TDHelpImage ImageItem = (TDHelpImage)Item.Item;
					// A download-backed image with no Image yet is ignored, and the cursor is left
					// unchanged.
					if ((ImageItem.UseDownload) && (ImageItem.Image == null))
					{
						return;
					}
					MyDevice.Cursor = Cursors.WaitCursor;
					MyFullScreenImage = null;
					// A download-backed image with no bytes in memory is loaded from the file
					// cached under its Url in MyPlayerInternetDictionary. With no cache entry, the
					// image stays null.
					if ((ImageItem.UseDownload) && (ImageItem.ImageMemory.ImageByteArray == null))
					{
						if (MyPlayerInternetDictionary.ContainsKey(ImageItem.ImageMemory.Url))
						{
							MyFullScreenImage = TDDrawImage.FromFile(false, MyPlayerInternetDictionary[ImageItem.ImageMemory.Url]);
						}
					}
					else
					{
						// All other images are decoded from their in-memory byte array through a
						// read-only MemoryStream.
						MyFullScreenImage = TDDrawImage.FromStream(false, new MemoryStream(ImageItem.ImageMemory.ImageByteArray, false));
					}
					// On failure, the hand cursor goes back in place of the wait cursor and full
					// screen is abandoned.
					if (MyFullScreenImage == null)
					{
						MyDevice.Cursor = Cursors.Hand;
						return;
					}
					MyFullScreenMode = ImageItem.ImageMemory.ImageMode;
					break;
				case TDHelpPageType.Player:
					MyPlayerRectBackup = MyPlayerRect;
					MyPlayerFieldRectBackup = MyPlayerFieldRect;
					// Field 7 is shown only when UseFullscreen is set. It takes symbol 11 here and
					// symbol 4 again in FullScreenEnd.
					PlayerChangedSymbol(7, 11);
					break;
			}
			MyFullScreenItem = Item;
			MyFullScreenPageItem = Item.Item;
			// Saved so that FullScreenEnd can return to the same scroll offset.
			MyFullScreenScroll = new Point(MyScroll.PosX, MyScroll.PosY);
			TDTipWindow.HideTip();
			MyDevice.Cursor = Cursors.Default;
			MyHoverPageItem = null;
			MyHoverVarious = null;
			MyHoverPageIndex = 0;
			MyScroll.MaxX = 0;
			MyScroll.MaxY = 0;
			OnResize();
			UpdatePaint();
		}

		/// <summary>
		/// Does nothing unless full screen is active. For a player it restores the backed-up
		/// rectangles and rebuilds the strip and size, which needs MyPlayerItem to still be set.
		/// The saved scroll offset is written back only after UpdateList has run.
		/// </summary>
		private void FullScreenEnd()
		{
			if (MyFullScreenItem != null)
			{
				MyFullScreenZoom = false;
				switch (MyFullScreenPageItem.Type)
				{
					case TDHelpPageType.Image:
						// Field 4 is the button that FullScreenResizeImage places at the right
						// edge, so it is hidden on leaving.
						PlayerVisibleField(4, false);
						break;
					case TDHelpPageType.Player:
						MyPlayerRect = MyPlayerRectBackup;
						MyPlayerFieldRect = MyPlayerFieldRectBackup;
						PlayerChangedSymbol(7, 4);
						PlayerMakeStrip();
						PlayerResize();
						break;
				}
				TDTipWindow.HideTip();
				MyDevice.Cursor = Cursors.Default;
				MyFullScreenImage = null;
				MyFullScreenPageItem = null;
				MyFullScreenItem = null;
				MyFullScreenIndex = 0;
				UpdateList();
				MyScroll.PosX = MyFullScreenScroll.X;
				MyScroll.PosY = MyFullScreenScroll.Y;
			}
		}

		/// <summary>
		/// Places the full-screen image and its field 4 button for the current control size. When
		/// zoomed, only the origin is set: each axis is centred where the image fits and pinned to
		/// the padding's top-left where it does not. For example, control width 800, horizontal
		/// padding 40 and image width 500 give an area of 760 and X = (800-500)/2 = 150. When not
		/// zoomed, the image is fitted into the padded area by GetImageSize and, unless UseExpanded
		/// is set, is never enlarged beyond its own size.
		/// </summary>
		private void FullScreenResizeImage()
		{
			int ButtonX = MyWidth - MyReadOnlyButtonSize.Width - MyPlayerButtonDistanceX;
			// Keeps the button from moving left of the margin on very narrow controls.
			if (ButtonX < MyPlayerButtonDistanceX)
			{
				ButtonX = MyPlayerButtonDistanceX;
			}
			PlayerVisibleField(4, true, ButtonX, MyPlayerButtonLocation.Y);
			int AreaWidth = MyWidth - MyFullScreenPadding.Horizontal;
			int AreaHeight = MyHeight - MyFullScreenPadding.Vertical;
			int ImageWidth = MyFullScreenImage.Width;
			int ImageHeight = MyFullScreenImage.Height;
			if (MyFullScreenZoom)
			{
				if (ImageWidth >= AreaWidth)
				{
					MyFullScreenRect.X = MyFullScreenPadding.Left;
				}
				else
				{
					MyFullScreenRect.X = (MyWidth - ImageWidth) / 2;
				}
				if (ImageHeight >= AreaHeight)
				{
					MyFullScreenRect.Y = MyFullScreenPadding.Top;
				}
				else
				{
					MyFullScreenRect.Y = (MyHeight - ImageHeight) / 2;
				}
			}
			else
			{
				// The area never shrinks below MyPlayerMinSize, so on a tiny control the fitted
				// image can be larger than the control.
				if (AreaWidth < MyPlayerMinSize.Width)
				{
					AreaWidth = MyPlayerMinSize.Width;
				}
				if (AreaHeight < MyPlayerMinSize.Height)
				{
					AreaHeight = MyPlayerMinSize.Height;
				}
				var FitSize = GetImageSize(ImageWidth, ImageHeight, AreaWidth, AreaHeight);
				if (!((TDHelpImage)MyFullScreenPageItem).UseExpanded)
				{
					// If either fitted dimension exceeds the source, the source size is used
					// instead. For example, if GetImageSize returns 400x200 for a 200x100 image,
					// the rectangle is reset to 200x100.
					if ((FitSize.Width > ImageWidth) || (FitSize.Height > ImageHeight))
					{
						FitSize.Width = ImageWidth;
						FitSize.Height = ImageHeight;
					}
				}
				// Centring uses the full control size rather than the padded area. With width 800
				// and a fitted width of 600, X = 100.
				if (FitSize.Width >= AreaWidth)
				{
					MyFullScreenRect.X = MyFullScreenPadding.Left;
				}
				else
				{
					MyFullScreenRect.X = (MyWidth - FitSize.Width) / 2;
				}
				if (FitSize.Height >= AreaHeight)
				{
					MyFullScreenRect.Y = MyFullScreenPadding.Top;
				}
				else
				{
					MyFullScreenRect.Y = (MyHeight - FitSize.Height) / 2;
				}
				MyFullScreenRect.Size = FitSize;
			}
		}

		/// <summary>
		/// Lays out the player for full screen. The field rectangle becomes the whole padded area
		/// and the strip is rebuilt against it, then the media rectangle is fitted and centred the
		/// same way as full-screen images before PlayerResize redraws it. Each axis is kept at
		/// least three button steps plus one gap; for example, button 24 and gap 4 give (24+4)*3+4
		/// = 88.
		/// </summary>
		private void FullScreenResizePlayer()
		{
			int AreaWidth = MyWidth - MyFullScreenPadding.Horizontal;
			int AreaHeight = MyHeight - MyFullScreenPadding.Vertical;
			int MediaWidth = MyPlayerItem.PlayerMemory.Size.Width;
			int MediaHeight = MyPlayerItem.PlayerMemory.Size.Height;
			int MinWidth = (MyReadOnlyButtonSize.Width + MyPlayerButtonDistanceX) * 3 + MyPlayerButtonDistanceX;
			int MinHeight = (MyReadOnlyButtonSize.Height + MyPlayerButtonDistanceX) * 3 + MyPlayerButtonDistanceX;
			if (AreaWidth < MinWidth)
			{
				AreaWidth = MinWidth;
			}
			if (AreaHeight < MinHeight)
			{
				AreaHeight = MinHeight;
			}
			// Media with no known size fall back to the area, or to the cover image's size when
			// there is a cover, so the cover then sets the aspect ratio.
			if ((MediaWidth == 0) || (MediaHeight == 0))
			{
				MediaWidth = AreaWidth;
				MediaHeight = AreaHeight;
				var CoverImage = ((TDHelpPlayer)MyPlayerPageItem.Item).Image;
				if (CoverImage != null)
				{
					MediaWidth = CoverImage.ImageMemory.ImageSize.Width;
					MediaHeight = CoverImage.ImageMemory.ImageSize.Height;
				}
			}
			MyPlayerFieldRect = new Rectangle(MyFullScreenPadding.Left, MyFullScreenPadding.Top, AreaWidth, AreaHeight);
			PlayerMakeStrip();
			var FitSize = GetImageSize(MediaWidth, MediaHeight, AreaWidth, AreaHeight);
			if (!((TDHelpPlayer)MyFullScreenPageItem).Item.UseExpanded)
			{
				if ((FitSize.Width > MediaWidth) || (FitSize.Height > MediaHeight))
				{
					FitSize.Width = MediaWidth;
					FitSize.Height = MediaHeight;
				}
			}
			if (FitSize.Width >= AreaWidth)
			{
				MyPlayerRect.X = MyFullScreenPadding.Left;
			}
			else
			{
				MyPlayerRect.X = (MyWidth - FitSize.Width) / 2;
			}
			if (FitSize.Height >= AreaHeight)
			{
				MyPlayerRect.Y = MyFullScreenPadding.Top;
			}
			else
			{
				MyPlayerRect.Y = (MyHeight - FitSize.Height) / 2;
			}
			MyPlayerRect.Size = FitSize;
			PlayerResize();
		}

		private void FullScreenResize()
		{
			switch (MyFullScreenPageItem.Type)
			{
				case TDHelpPageType.Image:
					FullScreenResizeImage();
					break;
				case TDHelpPageType.Player:
					FullScreenResizePlayer();
					break;
			}
		}

		private int GetPlayerSymbol(int Index)
		{
			return MyPlayerFieldArray[Index].Symbol;
		}

		/// <summary>
		/// Maps the mouse X on the position track (field 9) to a media position in proportion to
		/// MyPlayerDuration. The track is the field width minus MyPlayerPositionDistance on both
		/// sides and the horizontal padding. For example, a track 500 wide, an offset of 125 and a
		/// duration of 1000000 give 250000. The result is then limited by the download and end
		/// margins and never drops below zero.
		/// </summary>
		private long GetPlayerPosition()
		{
			TDField Field = MyPlayerFieldArray[9];
			int TrackX = Field.PosX + MyPlayerPositionDistance + MyPlayerPositionPadding.Left;
			int TrackWidth = Field.Width;
			TrackWidth = TrackWidth - (MyPlayerPositionDistance * 2 + MyPlayerPositionPadding.Horizontal);
			long Offset = MyMouseLocation.X - TrackX;
			if (Offset < 0L)
			{
				Offset = 0L;
			}
			// Offsets at or past the end are pulled back by the border size so that the position
			// stays inside the track.
			if (Offset >= TrackWidth)
			{
				Offset = TrackWidth - MyReadOnlyBorderSize;
			}
			var Position = Offset * MyPlayerDuration / TrackWidth;
			// While MyPlayerInternet is set, seeking is held a fixed margin behind
			// MyPlayerDownloadPosition.
			if (this.MyPlayerInternet != null && Position + 50000000L > this.MyPlayerDownloadPosition)
			{
				Position = this.MyPlayerDownloadPosition - 50000000L;
			}
			// Checked after the download limit, so the end margin wins. The final clamp to zero
			// then covers durations or download positions smaller than the margins.
			if (Position + 320000L > MyPlayerDuration)
			{
				Position = MyPlayerDuration - 320000L;
			}
			if (Position < 0L)
			{
				Position = 0L;
			}
			return Position;
		}

		/// <summary>
		/// Builds a name of ten characters drawn at random from MyPlayerInternetLetter plus a .dat
		/// extension. PlayerSaveDownload uses it for saved downloads.
		/// </summary>
		private string GetPlayerFileName()
		{
			var FileName = "";
			for (int i = 0; i < 10; i++)
			{
				FileName += MyPlayerInternetLetter[MyPlayerInternetRandom.Next(MyPlayerInternetLetter.Length)];
			}
			FileName += ".dat";
			return FileName;
		}

		private string GetPlayerFolder()
		{
			var FolderName = "";
			for (int i = 0; i < 10; i++)
			{
				FolderName += MyPlayerInternetLetter[MyPlayerInternetRandom.Next(MyPlayerInternetLetter.Length)];
			}
			return FolderName;
		}

		private void PlayerChangedSymbol(int Index, int Symbol)
		{
			MyPlayerFieldArray[Index].Symbol = Symbol;
		}

		private void PlayerVisibleField(int Index, bool Visible)
		{
			MyPlayerFieldArray[Index].Visible = Visible;
		}

		private void PlayerVisibleField(int Index, bool Visible, int PosX, int PosY)
		{
			MyPlayerFieldArray[Index].Visible = Visible;
			MyPlayerFieldArray[Index].PosX = PosX;
			MyPlayerFieldArray[Index].PosY = PosY;
		}

		/// <summary>
		/// Only this overload also writes ID, keeping it equal to the array index.
		/// </summary>
		private void PlayerVisibleField(int Index, bool Visible, int PosX, int PosY, int Width, int Height)
		{
			MyPlayerFieldArray[Index].Visible = Visible;
			MyPlayerFieldArray[Index].ID = Index;
			MyPlayerFieldArray[Index].PosX = PosX;
			MyPlayerFieldArray[Index].PosY = PosY;
			MyPlayerFieldArray[Index].Width = Width;
			MyPlayerFieldArray[Index].Height = Height;
		}

		/// <summary>
		/// Buttons start at 0,0 with the shared button size; PlayerMakeStrip sets their real
		/// positions later.
		/// </summary>
		private void PlayerMakeFieldButton(int Index, int Symbol)
		{
			MyPlayerFieldArray[Index] = new TDField(false, false, false, Index, 0, 0, MyReadOnlyButtonSize.Width, MyReadOnlyButtonSize.Height, Symbol);
		}

		/// <summary>
		/// Lays the strip out left to right from MyPlayerButtonLocation. Fields 5 and 6 are always
		/// placed, field 7 only with UseFullscreen, and, after a double gap, field 8 and the volume
		/// bar (field 10) only with UseVolume. Hidden buttons take no space. For example, start 5,
		/// button 24, gap 4 and no optional buttons give 5, 33 and a strip end of 61+8 = 69. Field
		/// 9 spans the control width, but at least MyPlayerPositionMin, and sits MyPlayerPositionY
		/// above the bottom edge.
		/// </summary>
		private void PlayerMakeStrip()
		{
			int PosX = MyPlayerButtonLocation.X;
			int PosY = MyPlayerButtonLocation.Y;
			int PositionWidth = MyWidth;
			int ButtonStep = MyReadOnlyButtonSize.Width + MyPlayerButtonDistanceX;
			PlayerVisibleField(5, true, PosX, PosY);
			PosX = PosX + ButtonStep;
			PlayerVisibleField(6, true, PosX, PosY);
			PosX = PosX + ButtonStep;
			if (MyPlayerItem.UseFullscreen)
			{
				PlayerVisibleField(7, true, PosX, PosY);
				PosX = PosX + ButtonStep;
			}
			else
			{
				PlayerVisibleField(7, false);
			}
			if (MyPlayerItem.UseVolume)
			{
				PosX = PosX + MyPlayerButtonDistanceX * 2;
				PlayerVisibleField(8, true, PosX, PosY);
				PosX = PosX + ButtonStep;
				// The bar holds five items of MyPlayerVolumeItemWidth, matching the five steps
				// PlayerVolume computes.
				int VolumeWidth = MyPlayerVolumeItemWidth * 5 + MyPlayerVolumePadding.Horizontal - MyReadOnlyBorderSize;
				PlayerVisibleField(10, true, PosX, PosY, VolumeWidth, MyReadOnlyButtonSize.Height);
				PosX = PosX + VolumeWidth;
			}
			else
			{
				PlayerVisibleField(8, false);
				PlayerVisibleField(10, false);
			}
			PosX = PosX + MyPlayerButtonDistanceX * 2;
			MyPlayerStripEndX = PosX;
			if (PositionWidth < MyPlayerPositionMin)
			{
				PositionWidth = MyPlayerPositionMin;
			}
			if (MyPlayerItem.UsePosition)
			{
				PlayerVisibleField(9, true, 0, MyHeight - MyPlayerPositionY, PositionWidth, MyPlayerPositionHeight);
			}
			else
			{
				PlayerVisibleField(9, false);
			}
		}

		/// <summary>
		/// Starts the player for the hovered page item, ending any current one first. For a
		/// download-backed item without FilePath, a file cached under its Url is reused. If there
		/// is none, the download and folder are set up and PlayerStart runs without any media
		/// thread, and the method returns early.
		/// </summary>
		private void PlayerBegin()
		{
			PlayerEnd();
			MyPlayerPageItem = MyHoverPageItem;
			MyPlayerItem = ((TDHelpPlayer)MyHoverPageItem.Item).Item;
			MyPlayerItem.Error = false;
			// Resets fields 8 and 5 to the symbols that PlayerSound and PlayerPlay also set, so a
			// new item starts in those states.
			PlayerChangedSymbol(8, 10);
			PlayerChangedSymbol(5, 7);
			if (MyPlayerItem.UseDownload)
			{
				if (MyPlayerItem.FilePath == null)
				{
					if (MyPlayerInternetDictionary.ContainsKey(MyPlayerItem.Url))
					{
						MyPlayerItem.FilePath = MyPlayerInternetDictionary[MyPlayerItem.Url];
					}
					else
					{
						StartPlayerInternet();
						PlayerCreateFolder();
						PlayerStart();
						return;
					}
				}
			}
			// A type not listed here starts no thread and skips PlayerStart.
			switch (MyPlayerItem.PlayerMemory.Type)
			{
				case TDHelpPlayerType.Audio:
					StartSoundThread();
					PlayerStart();
					break;
				case TDHelpPlayerType.AudioImage:
					StartSoundThread();
					PlayerStart();
					break;
				case TDHelpPlayerType.Video:
					StartVideoThread();
					PlayerStart();
					break;
				case TDHelpPlayerType.VideoAudio:
					StartVideoThread();
					PlayerStart();
					break;
				case TDHelpPlayerType.Gif:
					StartGifThread();
					PlayerStart();
					break;
				case TDHelpPlayerType.PictureAnimation:
					StartPictureAnimationThread();
					PlayerStart();
					break;
			}
		}

		/// <summary>
		/// Does nothing without a current item. Otherwise it waits for the download and the type's
		/// worker to close, then saves a completed download. After that it clears the player state
		/// and hides every field from index 4 up, leaving fields 0 to 3 as they are.
		/// </summary>
		private void PlayerEnd()
		{
			if (MyPlayerItem != null)
			{
				CloseWaitPlayerInternet();
				switch (MyPlayerItem.PlayerMemory.Type)
				{
					case TDHelpPlayerType.Audio:
						CloseWaitSoundThread();
						break;
					case TDHelpPlayerType.AudioImage:
						CloseWaitSoundThread();
						break;
					case TDHelpPlayerType.Video:
						CloseWaitVideoThread();
						break;
					case TDHelpPlayerType.VideoAudio:
						CloseWaitVideoThread();
						break;
					case TDHelpPlayerType.Gif:
						CloseWaitGifThread();
						break;
					case TDHelpPlayerType.PictureAnimation:
						CloseWaitPictureAnimationThread();
						break;
				}
				PlayerSaveDownload();
				MyPlayerPageItem = null;
				MyPlayerItem = null;
				MyPlayerMemory = null;
				MyPlayerImage = null;
				MyPlayerDownload = null;
				MyPlayerFilePath = null;
				MyPlayerStripEndX = TDGlobalSetting.ZoomInt32(5);
				MyPlayerInternetWait = false;
				MyPlayerThreadRun = false;
				var i = 4;
				while (i < MyPlayerFieldArray.Length)
				{
					MyPlayerFieldArray[i].Visible = false;
					i++;
				}
			}
		}

		/// <summary>
		/// Places the player on the page at the item's zoom-scaled offset inside the hovered
		/// rectangle plus the scroll offset. The fitted media rectangle is centred in the item
		/// rectangle. For example, if GetImageSize returns 200x150 for a 300x150 item, PosX moves
		/// right by (300-200)/2 = 50. The method then picks the source: the Url when streaming, a
		/// cached file, a pending download, or in-memory data.
		/// </summary>
		private void PlayerStart()
		{
			int PosX = MyHoverRect.X + MyScroll.PosX + (int)(MyPlayerPageItem.ItemLeft * MyReadOnlyZoomFactor);
			int PosY = MyHoverRect.Y + MyScroll.PosY + (int)(MyPlayerPageItem.ItemTop * MyReadOnlyZoomFactor);
			int ItemWidth = (int)(MyPlayerPageItem.Item.ItemWidth * MyReadOnlyZoomFactor);
			int ItemHeight = (int)(MyPlayerPageItem.Item.ItemHeight * MyReadOnlyZoomFactor);
			MyPlayerMode = TDDrawMode.Copy;
			MyPlayerFieldRect = new Rectangle(PosX, PosY, ItemWidth, ItemHeight);
			int MediaWidth = MyPlayerItem.PlayerMemory.Size.Width;
			int MediaHeight = MyPlayerItem.PlayerMemory.Size.Height;
			// Media of unknown size take the item size, or take the cover image's size, draw mode
			// and bitmap when a cover exists.
			if ((MediaWidth == 0) || (MediaHeight == 0))
			{
				MediaWidth = ItemWidth;
				MediaHeight = ItemHeight;
				var CoverImage = ((TDHelpPlayer)MyPlayerPageItem.Item).Image;
				if (CoverImage != null)
				{
					MediaWidth = CoverImage.ImageMemory.ImageSize.Width;
					MediaHeight = CoverImage.ImageMemory.ImageSize.Height;
					MyPlayerMode = CoverImage.ImageMode;
					MyPlayerImage = CoverImage.Image;
				}
			}
			var FitSize = GetImageSize(MediaWidth, MediaHeight, ItemWidth, ItemHeight);
			if (ItemWidth > FitSize.Width)
			{
				PosX = PosX + (ItemWidth - FitSize.Width) / 2;
			}
			if (ItemHeight > FitSize.Height)
			{
				PosY = PosY + (ItemHeight - FitSize.Height) / 2;
			}
			MyPlayerThreadRun = false;
			MyPlayerInternetWait = false;
			MyPlayerError = false;
			MyPlayerRect = new Rectangle(PosX, PosY, FitSize.Width, FitSize.Height);
			MyPlayerSourceRect = new RectangleF(0.0F, 0.0F, MediaWidth, MediaHeight);
			MyPlayerBackColor = MyPlayerItem.Color;
			MyPlayerRepeat = MyPlayerItem.UseRepeat;
			MyPlayerPosition = 0L;
			MyPlayerDuration = MyPlayerItem.PlayerMemory.Duration;
			MyPlayerDownloadPosition = 0L;
			if (MyPlayerItem.UseStreaming)
			{
				MyPlayerFilePath = MyPlayerItem.Url;
			}
			else if (MyPlayerItem.UseDownload)
			{
				if (MyPlayerItem.FilePath != null)
				{
					MyPlayerFilePath = MyPlayerItem.FilePath;
				}
				else
				{
					// A pending download is marked by MyPlayerInternetWait, and the timer is
					// enabled.
					MyPlayerInternetUrl = MyPlayerItem.Url;
					MyPlayerInternetWait = true;
					MyPlayerInternetWaitIndex = 0;
					MyTimer.Enabled = true;
				}
			}
			else if (MyPlayerItem.PlayerMemory.Memory == null)
			{
				MyPlayerMemory = TDFileMemory.FromByteArray(MyPlayerItem.PlayerMemory.ByteArray);
			}
			else
			{
				MyPlayerMemory = MyPlayerItem.PlayerMemory.Memory;
			}
		}

		/// <summary>
		/// Sets the state and the field 5 symbol, then forwards the command to the worker for the
		/// media type. PlayerPause does the same with symbol 6.
		/// </summary>
		private void PlayerPlay()
		{
			MyPlayerState = TDPlayerState.Play;
			PlayerChangedSymbol(5, 7);
			switch (MyPlayerItem.PlayerMemory.Type)
			{
				case TDHelpPlayerType.Audio:
					MySoundThread.SendPlay();
					break;
				case TDHelpPlayerType.AudioImage:
					MySoundThread.SendPlay();
					break;
				case TDHelpPlayerType.Video:
					MyVideoThread.SendPlay();
					break;
				case TDHelpPlayerType.VideoAudio:
					MyVideoThread.SendPlay();
					break;
				case TDHelpPlayerType.Gif:
					MyGifThread.SendPlay();
					break;
				case TDHelpPlayerType.PictureAnimation:
					MyPictureAnimationThread.SendPlay();
					break;
			}
		}

		private void PlayerPause()
		{
			MyPlayerState = TDPlayerState.Pause;
			PlayerChangedSymbol(5, 6);
			switch (MyPlayerItem.PlayerMemory.Type)
			{
				case TDHelpPlayerType.Audio:
					MySoundThread.SendPause();
					break;
				case TDHelpPlayerType.AudioImage:
					MySoundThread.SendPause();
					break;
				case TDHelpPlayerType.Video:
					MyVideoThread.SendPause();
					break;
				case TDHelpPlayerType.VideoAudio:
					MyVideoThread.SendPause();
					break;
				case TDHelpPlayerType.Gif:
					MyGifThread.SendPause();
					break;
				case TDHelpPlayerType.PictureAnimation:
					MyPictureAnimationThread.SendPause();
					break;
			}
		}

		/// <summary>
		/// Stop does not pause the worker. For every listed type it ends the player outright, so
		/// the item has to be started again through PlayerBegin.
		/// </summary>
		private void PlayerStop()
		{
			MyPlayerState = TDPlayerState.Stop;
			switch (MyPlayerItem.PlayerMemory.Type)
			{
				case TDHelpPlayerType.Audio:
					PlayerEnd();
					break;
				case TDHelpPlayerType.AudioImage:
					PlayerEnd();
					break;
				case TDHelpPlayerType.Video:
					PlayerEnd();
					break;
				case TDHelpPlayerType.VideoAudio:
					PlayerEnd();
					break;
				case TDHelpPlayerType.Gif:
					PlayerEnd();
					break;
				case TDHelpPlayerType.PictureAnimation:
					PlayerEnd();
					break;
			}
		}

		/// <summary>
		/// Unlike PlayerStop, keeps the player and its worker. It only rewinds the position to zero
		/// and gives field 5 the same symbol as pause.
		/// </summary>
		private void PlayerEnded()
		{
			MyPlayerState = TDPlayerState.Stop;
			MyPlayerPosition = 0L;
			PlayerChangedSymbol(5, 6);
			DrawControl();
		}

		/// <summary>
		/// Marks the item as failed and leaves full screen while MyPlayerItem is still set, then
		/// ends the player. It re-runs mouse-move handling on the device before redrawing.
		/// </summary>
		private void PlayerError()
		{
			MyPlayerItem.Error = true;
			FullScreenEnd();
			PlayerEnd();
			MyDevice.UpdateMouseMove();
			DrawControl();
		}

		/// <summary>
		/// Redraws the player at its current rectangle. Plain audio paints its cover image
		/// stretched into a new bitmap on this thread, while the other types hand a new bitmap and
		/// the source rectangle to their worker. If a message is already queued, as checked with
		/// HasSend, the call returns instead of queueing another; video also returns while it is
		/// playing.
		/// </summary>
		private void PlayerResize()
		{
			switch (MyPlayerItem.PlayerMemory.Type)
			{
				case TDHelpPlayerType.Audio:
					if (((TDHelpPlayer)MyPlayerPageItem.Item).Image != null)
					{
						TDHelpImage CoverImage = ((TDHelpPlayer)MyPlayerPageItem.Item).Image;
						if ((CoverImage.Image != null) || (CoverImage.ImageMemory.ImageByteArray != null))
						{
							MyPlayerImage = PlayerCreateImage();
							TDDrawSurface Surface = new TDDrawSurface(MyPlayerImage);
							if (CoverImage.Image != null)
							{
								Surface.DrawImageQuality(TDDrawMode.Stretch, CoverImage.Image);
							}
							else if (CoverImage.ImageMemory.ImageByteArray != null)
							{
								Surface.DrawImageQuality(TDDrawMode.Stretch, TDDrawImage.FromStream(new MemoryStream(CoverImage.ImageMemory.ImageByteArray, false)));
							}
						}
					}
					break;
				case TDHelpPlayerType.AudioImage:
					if (MySoundThread.HasSend(15))
					{
						return;
					}
					MySoundThread.SendPaint(PlayerCreateImage(), MyPlayerSourceRect);
					break;
				case TDHelpPlayerType.Video:
					if (MyPlayerState == TDPlayerState.Play)
					{
						return;
					}
					if (MyVideoThread.HasSend(15))
					{
						return;
					}
					MyVideoThread.SendPaint(PlayerCreateImage(), MyPlayerSourceRect);
					break;
				case TDHelpPlayerType.VideoAudio:
					if (MyPlayerState == TDPlayerState.Play)
					{
						return;
					}
					if (MyVideoThread.HasSend(15))
					{
						return;
					}
					MyVideoThread.SendPaint(PlayerCreateImage(), MyPlayerSourceRect);
					break;
				case TDHelpPlayerType.Gif:
					if (MyGifThread.HasSend(15))
					{
						return;
					}
					MyGifThread.SendImage(PlayerCreateImage(), MyPlayerSourceRect);
					MyGifThread.SendPaint();
					break;
				case TDHelpPlayerType.PictureAnimation:
					if (MyPictureAnimationThread.HasSend(16))
					{
						return;
					}
					MyPictureAnimationThread.SendImage(PlayerCreateImage(), MyPlayerSourceRect);
					MyPictureAnimationThread.SendPaint();
					break;
			}
		}

		/// <summary>
		/// Only a complete download is saved. FilePath and the Url cache entry are set only if the
		/// write succeeds, so after a failed save the next PlayerBegin downloads again.
		/// </summary>
		private void PlayerSaveDownload()
		{
			if ((MyPlayerDownload != null) && (MyPlayerDownload.Complete))
			{
				var FilePath = System.IO.Path.Combine(MyPlayerInternetFolder, GetPlayerFileName());
				if (MyPlayerDownload.SaveToFile(FilePath))
				{
					MyPlayerItem.FilePath = FilePath;
					MyPlayerInternetDictionary[MyPlayerItem.Url] = FilePath;
				}
			}
		}

		/// <summary>
		/// The player folder is created only inside a main folder that exists or was just created.
		/// </summary>
		private void PlayerCreateFolder()
		{
			if (IODirectory.Exists(MyPlayerInternetMainFolder) || IODirectory.Create(MyPlayerInternetMainFolder))
			{
				if (!IODirectory.Exists(MyPlayerInternetFolder))
				{
					IODirectory.Create(MyPlayerInternetFolder);
				}
			}
		}

		/// <summary>
		/// Clears the Url-to-file cache, then removes the player folder. The main folder is removed
		/// only if that removal succeeds.
		/// </summary>
		private void PlayerRemoveFolder()
		{
			MyPlayerInternetDictionary.Clear();
			if (IODirectory.Exists(MyPlayerInternetFolder))
			{
				if (IODirectory.Remove(MyPlayerInternetFolder, false))
				{
					IODirectory.Remove(MyPlayerInternetMainFolder, true);
				}
			}
		}

		/// <summary>
		/// Turns the click X on the volume bar into one of five steps, counted from the bar's left
		/// padding, and sends Step/5. For example, item width 10 and a click 23 px past the start
		/// give 23/10+1 = 3, which is volume 0.6. Integer division truncates toward zero, so clicks
		/// just left of the start still give step 1. Gif takes no volume.
		/// </summary>
		private void PlayerVolume()
		{
			var Field = MyPlayerFieldArray[10];
			int StartX = Field.PosX + MyPlayerVolumePadding.Left;
			var Step = (MyMouseLocation.X - StartX) / MyPlayerVolumeItemWidth + 1;
			if (Step < 1)
			{
				Step = 1;
			}
			if (Step > 5)
			{
				Step = 5;
			}
			MyPlayerVolume = Step / 5.0d;
			PlayerChangedSymbol(8, 10);
			switch (MyPlayerItem.PlayerMemory.Type)
			{
				case TDHelpPlayerType.Audio:
					MySoundThread.SendVolume(MyPlayerVolume);
					break;
				case TDHelpPlayerType.AudioImage:
					MySoundThread.SendVolume(MyPlayerVolume);
					break;
				case TDHelpPlayerType.Video:
					MyVideoThread.SendVolume(MyPlayerVolume);
					break;
				case TDHelpPlayerType.VideoAudio:
					MyVideoThread.SendVolume(MyPlayerVolume);
					break;
				case TDHelpPlayerType.PictureAnimation:
					MyPictureAnimationThread.SendVolume(MyPlayerVolume);
					break;
				case TDHelpPlayerType.Gif:
					break;
			}
		}

		private void PlayerSound()
		{
			PlayerChangedSymbol(8, 10);
			switch (MyPlayerItem.PlayerMemory.Type)
			{
				case TDHelpPlayerType.Audio:
					MySoundThread.SendVolume(MyPlayerVolume);
					break;
				case TDHelpPlayerType.AudioImage:
					MySoundThread.SendVolume(MyPlayerVolume);
					break;
				case TDHelpPlayerType.Video:
					MyVideoThread.SendVolume(MyPlayerVolume);
					break;
				case TDHelpPlayerType.VideoAudio:
					MyVideoThread.SendVolume(MyPlayerVolume);
					break;
				case TDHelpPlayerType.PictureAnimation:
					MyPictureAnimationThread.SendVolume(MyPlayerVolume);
					break;
				case TDHelpPlayerType.Gif:
					break;
			}
		}

		/// <summary>
		/// Mutes by sending 0 without changing MyPlayerVolume, so PlayerSound can send the stored
		/// level again.
		/// </summary>
		private void PlayerSoundless()
		{
			PlayerChangedSymbol(8, 9);
			switch (MyPlayerItem.PlayerMemory.Type)
			{
				case TDHelpPlayerType.Audio:
					MySoundThread.SendVolume(0.0d);
					break;
				case TDHelpPlayerType.AudioImage:
					MySoundThread.SendVolume(0.0d);
					break;
				case TDHelpPlayerType.Video:
					MyVideoThread.SendVolume(0.0d);
					break;
				case TDHelpPlayerType.VideoAudio:
					MyVideoThread.SendVolume(0.0d);
					break;
				case TDHelpPlayerType.PictureAnimation:
					MyPictureAnimationThread.SendVolume(0.0d);
					break;
				case TDHelpPlayerType.Gif:
					break;
			}
		}

		/// <summary>
		/// Seeks by sending the clamped track position to the active worker. Unlike the volume
		/// calls, Gif also receives it.
		/// </summary>
		private void PlayerPosition()
		{
			var Position = GetPlayerPosition();
			switch (MyPlayerItem.PlayerMemory.Type)
			{
				case TDHelpPlayerType.Audio:
					MySoundThread.SendPosition(Position);
					break;
				case TDHelpPlayerType.AudioImage:
					MySoundThread.SendPosition(Position);
					break;
				case TDHelpPlayerType.Video:
					MyVideoThread.SendPosition(Position);
					break;
				case TDHelpPlayerType.VideoAudio:
					MyVideoThread.SendPosition(Position);
					break;
				case TDHelpPlayerType.Gif:
					MyGifThread.SendPosition(Position);
					break;
				case TDHelpPlayerType.PictureAnimation:
					MyPictureAnimationThread.SendPosition(Position);
					break;
			}
		}
	}
}
