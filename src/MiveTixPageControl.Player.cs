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
		/// The tip is placed over the player field, converted to screen coordinates through the
		/// display rectangle offset.
		/// </summary>
		private void ShowCursorTipPlayerField(Cursor Cursor, int Index, string Text)
		{
			if (MyTipItem == null)
			{
				MyTipItem = new TDTipItem();
			}
			TDField localTDField1 = MyPlayerFieldArray[Index];
			MyTipItem.ScreenPoint = MyDevice.PointToScreen(MyDisplayRect.X + localTDField1.PosX, MyDisplayRect.Y + localTDField1.PosY);
			MyTipItem.ScreenSize = localTDField1.Size;
			MyTipItem.Text = Text;
			TDTipWindow.ShowTip(MyTipItem, 1000);
			MyDevice.Cursor = Cursor;
		}

		private void ReadOnlyBegin()
		{
			StartImageDownload();
		}

		/// <summary>
		/// The order matters. Full-screen mode must end before PlayerEnd, because it reads the
		/// player rectangles and fields that PlayerEnd clears. PlayerEnd saves a finished download
		/// into the temporary folder, and PlayerRemoveFolder then deletes that folder and empties
		/// the URL cache.
		/// </summary>
		private void ReadOnlyEnd()
		{
			CloseImageDownload();
			FullScreenEnd();
			PlayerEnd();
			PlayerRemoveFolder();
			if (MyPage != null)
			{
				// The image threads run only when a page is loaded. The true argument is passed
				// for both field images and page images.
				RunFieldImageThread(true, MyPage.GetImageList());
				RunPageImageThread(true, MyPage.GetPageImageList());
			}
		}

		/// <summary>
		/// Index 1 selects the install list, and any other value selects the main list. The list is
		/// sorted and its size recomputed only when it changes or Allways is set. For example, 4
		/// rows of 20 plus padding 10 give a height of 90.
		/// </summary>
		private void UpdateLanguageList(bool Allways, bool UpdateList, int Index)
		{
			MyLanguageSelectButtonIndex = Index;
			List<MiveTixLanguageItem> localList = MyLanguageMainList;
			if (Index == 1)
			{
				localList = MyLanguageInstallList;
			}
			if (Allways || MyLanguageList != localList)
			{
				MyLanguageList = localList;
				MyLanguageList.Sort();
				MyLanguageSize = new Size(MyLanguageListPadding.Horizontal + MyLanguageListWidth, MyLanguageListPadding.Vertical + MyLanguageList.Count * MyLanguageRowHeight);
				if (UpdateList)
				{
					this.UpdateList();
				}
			}
		}

		/// <summary>
		/// Everything is moved into the install list first. Then the languages present in the main
		/// item's dictionary move back, and the current and default selections are set again from
		/// the letters. With an empty dictionary, the callback receives null.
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
			if (MyMainItem.LanguageDictionary.Count == 0)
			{
				if (LanguageDisplayEvent != null)
				{
					LanguageDisplayEvent(null);
				}
			}
			else
			{
				var enumerator = MyLanguageInstallList.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						MiveTixLanguageItem localMiveTixLanguageItem1 = enumerator.Current;
						if (MyMainItem.LanguageDictionary.ContainsKey(localMiveTixLanguageItem1.Letter))
						{
							MyLanguageMainList.Add(localMiveTixLanguageItem1);
						}
					}
				}
				finally
				{
					enumerator.Dispose();
				}
				// Items are removed in a second pass, because the install list cannot change while
				// it is being enumerated.
				var localEnumerator1 = MyLanguageMainList.GetEnumerator();
				try
				{
					while (localEnumerator1.MoveNext())
					{
						MiveTixLanguageItem localMiveTixLanguageItem2 = localEnumerator1.Current;
						MyLanguageInstallList.Remove(localMiveTixLanguageItem2);
						if (localMiveTixLanguageItem2.Letter == MyMainItem.LanguageLetter)
						{
							MyLanguageSelectItem = localMiveTixLanguageItem2;
							if (LanguageDisplayEvent != null)
							{
								LanguageDisplayEvent(localMiveTixLanguageItem2);
							}
						}
						if (localMiveTixLanguageItem2.Letter == MyMainItem.LanguageDefaultLetter)
						{
							MyLanguageDefaultItem = localMiveTixLanguageItem2;
						}
					}
				}
				finally
				{
					localEnumerator1.Dispose();
				}
			}
		}

		/// <summary>
		/// A downloaded image that has not arrived yet cannot go full screen. When no image can be
		/// built, the cursor returns to the hand and the mode is not entered.
		/// </summary>
		private void FullScreenBegin(TDHelpPageItem Item)
		{
			switch (Item.Item.Type)
			{
				case TDHelpPageType.Image:
					TDHelpImage localTDHelpImage = (TDHelpImage)Item.Item;
					if ((localTDHelpImage.UseDownload) && (localTDHelpImage.Image == null))
					{
						return;
					}
					MyDevice.Cursor = Cursors.WaitCursor;
					MyFullScreenImage = null;
					// A downloaded image without bytes in memory is loaded from the cached file,
					// if the URL is in the cache.
					if ((localTDHelpImage.UseDownload) && (localTDHelpImage.ImageMemory.ImageByteArray == null))
					{
						if (MyPlayerInternetDictionary.ContainsKey(localTDHelpImage.ImageMemory.Url))
						{
							MyFullScreenImage = TDDrawImage.FromFile(false, MyPlayerInternetDictionary[localTDHelpImage.ImageMemory.Url]);
						}
					}
					else
					{
						MyFullScreenImage = TDDrawImage.FromStream(false, new MemoryStream(localTDHelpImage.ImageMemory.ImageByteArray, false));
					}
					if (MyFullScreenImage == null)
					{
						MyDevice.Cursor = Cursors.Hand;
						return;
					}
					MyFullScreenMode = localTDHelpImage.ImageMemory.ImageMode;
					break;
				case TDHelpPageType.Player:
					// The player rectangles are backed up here so that FullScreenEnd can restore
					// the in-page layout.
					MyPlayerRectBackup = MyPlayerRect;
					MyPlayerFieldRectBackup = MyPlayerFieldRect;
					PlayerChangedSymbol(7, 11);
					break;
			}
			MyFullScreenItem = Item;
			MyFullScreenPageItem = Item.Item;
			// The scroll position is saved and the scroll range is zeroed while full screen is
			// active. FullScreenEnd restores the position after UpdateList has rebuilt the list.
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
		/// Safe to call when full screen is not active; it then does nothing.
		/// </summary>
		private void FullScreenEnd()
		{
			if (MyFullScreenItem != null)
			{
				MyFullScreenZoom = false;
				switch (MyFullScreenPageItem.Type)
				{
					case TDHelpPageType.Image:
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

		private void FullScreenResizeImage()
		{
			// The full-screen button sits at the right edge, but never further left than one
			// button distance.
			int localNum1 = MyWidth - MyReadOnlyButtonSize.Width - MyPlayerButtonDistanceX;
			if (localNum1 < MyPlayerButtonDistanceX)
			{
				localNum1 = MyPlayerButtonDistanceX;
			}
			PlayerVisibleField(4, true, localNum1, MyPlayerButtonLocation.Y);
			int localNum2 = MyWidth - MyFullScreenPadding.Horizontal;
			int localNum3 = MyHeight - MyFullScreenPadding.Vertical;
			int localNum4 = MyFullScreenImage.Width;
			int localNum5 = MyFullScreenImage.Height;
			// Zoom shows the image at its native size, centred when smaller than the area or
			// pinned to the padding when larger. Its size is not changed here.
			if (MyFullScreenZoom)
			{
				if (localNum4 >= localNum2)
				{
					MyFullScreenRect.X = MyFullScreenPadding.Left;
				}
				else
				{
					MyFullScreenRect.X = (MyWidth - localNum4) / 2;
				}
				if (localNum5 >= localNum3)
				{
					MyFullScreenRect.Y = MyFullScreenPadding.Top;
				}
				else
				{
					MyFullScreenRect.Y = (MyHeight - localNum5) / 2;
				}
			}
			else
			{
				// The target area is kept at least the player's minimum size before fitting.
				if (localNum2 < MyPlayerMinSize.Width)
				{
					localNum2 = MyPlayerMinSize.Width;
				}
				if (localNum3 < MyPlayerMinSize.Height)
				{
					localNum3 = MyPlayerMinSize.Height;
				}
				var localSize1 = GetImageSize(localNum4, localNum5, localNum2, localNum3);
				// Without UseExpanded, a fit that would enlarge the image falls back to its native
				// size, so images are only shrunk.
				if (!((TDHelpImage)MyFullScreenPageItem).UseExpanded)
				{
					if ((localSize1.Width > localNum4) || (localSize1.Height > localNum5))
					{
						localSize1.Width = localNum4;
						localSize1.Height = localNum5;
					}
				}
				if (localSize1.Width >= localNum2)
				{
					MyFullScreenRect.X = MyFullScreenPadding.Left;
				}
				else
				{
					MyFullScreenRect.X = (MyWidth - localSize1.Width) / 2;
				}
				if (localSize1.Height >= localNum3)
				{
					MyFullScreenRect.Y = MyFullScreenPadding.Top;
				}
				else
				{
					MyFullScreenRect.Y = (MyHeight - localSize1.Height) / 2;
				}
				MyFullScreenRect.Size = localSize1;
			}
		}

		private void FullScreenResizePlayer()
		{
			int localNum1 = MyWidth - MyFullScreenPadding.Horizontal;
			int localNum2 = MyHeight - MyFullScreenPadding.Vertical;
			int localNum3 = MyPlayerItem.PlayerMemory.Size.Width;
			int localNum4 = MyPlayerItem.PlayerMemory.Size.Height;
			// The minimum area is three buttons plus their gaps in each direction, so the controls
			// still fit.
			int localNum5 = (MyReadOnlyButtonSize.Width + MyPlayerButtonDistanceX) * 3 + MyPlayerButtonDistanceX;
			int localNum6 = (MyReadOnlyButtonSize.Height + MyPlayerButtonDistanceX) * 3 + MyPlayerButtonDistanceX;
			if (localNum1 < localNum5)
			{
				localNum1 = localNum5;
			}
			if (localNum2 < localNum6)
			{
				localNum2 = localNum6;
			}
			if ((localNum3 == 0) || (localNum4 == 0))
			{
				localNum3 = localNum1;
				localNum4 = localNum2;
				var localTDHelpImage1 = ((TDHelpPlayer)MyPlayerPageItem.Item).Image;
				if (localTDHelpImage1 != null)
				{
					localNum3 = localTDHelpImage1.ImageMemory.ImageSize.Width;
					localNum4 = localTDHelpImage1.ImageMemory.ImageSize.Height;
				}
			}
			// The strip is rebuilt after the field rectangle changes, because its positions depend
			// on it.
			MyPlayerFieldRect = new Rectangle(MyFullScreenPadding.Left, MyFullScreenPadding.Top, localNum1, localNum2);
			PlayerMakeStrip();
			var localSize1 = GetImageSize(localNum3, localNum4, localNum1, localNum2);
			if (!((TDHelpPlayer)MyFullScreenPageItem).Item.UseExpanded)
			{
				if ((localSize1.Width > localNum3) || (localSize1.Height > localNum4))
				{
					localSize1.Width = localNum3;
					localSize1.Height = localNum4;
				}
			}
			if (localSize1.Width >= localNum1)
			{
				MyPlayerRect.X = MyFullScreenPadding.Left;
			}
			else
			{
				MyPlayerRect.X = (MyWidth - localSize1.Width) / 2;
			}
			if (localSize1.Height >= localNum2)
			{
				MyPlayerRect.Y = MyFullScreenPadding.Top;
			}
			else
			{
				MyPlayerRect.Y = (MyHeight - localSize1.Height) / 2;
			}
			MyPlayerRect.Size = localSize1;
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
			int result = MyPlayerFieldArray[Index].Symbol;
			return result;
		}

		private long GetPlayerPosition()
		{
			TDField localTDField1 = MyPlayerFieldArray[9];
			int localNum2 = localTDField1.PosX + MyPlayerPositionDistance + MyPlayerPositionPadding.Left;
			int localNum3 = localTDField1.Width;
			// The usable track is the field width minus the distance and padding on both sides. If
			// the field is narrower than that, the divisor becomes zero or negative.
			localNum3 = localNum3 - (MyPlayerPositionDistance * 2 + MyPlayerPositionPadding.Horizontal);
			long localNum4 = MyMouseLocation.X - localNum2;
			if (localNum4 < 0L)
			{
				localNum4 = 0L;
			}
			// The far edge is pulled back by the border size, so the offset stays strictly below
			// the track width.
			if (localNum4 >= localNum3)
			{
				localNum4 = localNum3 - MyReadOnlyBorderSize;
			}
			// Maps the mouse offset to a media position. For example, with a track 360 pixels wide
			// and the mouse 180 pixels in, the result is half of MyPlayerDuration. The offset is
			// multiplied before dividing, in long arithmetic, so the fraction is not lost to
			// integer division.
			var localNum5 = localNum4 * MyPlayerDuration / localNum3;
			// While media is still downloading, seeking is held a fixed margin behind the
			// downloaded position, so playback never jumps past the received data. The result can
			// go negative here, and the final clamp brings it back to 0.
			if (this.MyPlayerInternet != null && localNum5 + 50000000L > this.MyPlayerDownloadPosition)
			{
				localNum5 = this.MyPlayerDownloadPosition - 50000000L;
			}
			// Keeps the target a fixed margin short of the end, so a seek onto the last pixel
			// still lands inside the media.
			if (localNum5 + 320000L > MyPlayerDuration)
			{
				localNum5 = MyPlayerDuration - 320000L;
			}
			// Applied last because both margins above can push short media below zero.
			if (localNum5 < 0L)
			{
				localNum5 = 0L;
			}
			return localNum5;
		}

		/// <summary>
		/// Produces a 10-character random name from MyPlayerInternetLetter with a .dat extension.
		/// No check against existing files is made here.
		/// </summary>
		private string GetPlayerFileName()
		{
			var localStringBuilder = "";
			for (int localNum1 = 0; localNum1 < 10; localNum1++)
			{
				localStringBuilder += MyPlayerInternetLetter[MyPlayerInternetRandom.Next(MyPlayerInternetLetter.Length)];
			}
			localStringBuilder += ".dat";
			var Letter = localStringBuilder.ToString();
			return Letter;
		}

		private string GetPlayerFolder()
		{
			var localStringBuilder = "";
			for (int localNum1 = 0; localNum1 < 10; localNum1++)
			{
				localStringBuilder += MyPlayerInternetLetter[MyPlayerInternetRandom.Next(MyPlayerInternetLetter.Length)];
			}
			var Letter = localStringBuilder.ToString();
			return Letter;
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

		private void PlayerVisibleField(int Index, bool Visible, int PosX, int PosY, int Width, int Height)
		{
			MyPlayerFieldArray[Index].Visible = Visible;
			MyPlayerFieldArray[Index].ID = Index;
			MyPlayerFieldArray[Index].PosX = PosX;
			MyPlayerFieldArray[Index].PosY = PosY;
			MyPlayerFieldArray[Index].Width = Width;
			MyPlayerFieldArray[Index].Height = Height;
		}

		private void PlayerMakeFieldButton(int Index, int Symbol)
		{
			ref var Field1 = ref MyPlayerFieldArray[Index];
			Field1 = new TDField(false, false, false, Index, 0, 0, MyReadOnlyButtonSize.Width, MyReadOnlyButtonSize.Height, Symbol);
		}

		/// <summary>
		/// Buttons are laid out left to right, and each one visible advances the next position. The
		/// volume group adds a double gap before it and the volume bar after it. MyPlayerStripEndX
		/// records where the strip ends.
		/// </summary>
		private void PlayerMakeStrip()
		{
			int localNum1 = MyPlayerButtonLocation.X;
			int localNum2 = MyPlayerButtonLocation.Y;
			int localNum3 = MyWidth;
			int localNum4 = MyReadOnlyButtonSize.Width + MyPlayerButtonDistanceX;
			PlayerVisibleField(5, true, localNum1, localNum2);
			localNum1 = localNum1 + localNum4;
			PlayerVisibleField(6, true, localNum1, localNum2);
			localNum1 = localNum1 + localNum4;
			if (MyPlayerItem.UseFullscreen)
			{
				PlayerVisibleField(7, true, localNum1, localNum2);
				localNum1 = localNum1 + localNum4;
			}
			else
			{
				PlayerVisibleField(7, false);
			}
			if (MyPlayerItem.UseVolume)
			{
				localNum1 = localNum1 + MyPlayerButtonDistanceX * 2;
				PlayerVisibleField(8, true, localNum1, localNum2);
				localNum1 = localNum1 + localNum4;
				int localNum5 = MyPlayerVolumeItemWidth * 5 + MyPlayerVolumePadding.Horizontal - MyReadOnlyBorderSize;
				PlayerVisibleField(10, true, localNum1, localNum2, localNum5, MyReadOnlyButtonSize.Height);
				localNum1 = localNum1 + localNum5;
			}
			else
			{
				PlayerVisibleField(8, false);
				PlayerVisibleField(10, false);
			}
			localNum1 = localNum1 + MyPlayerButtonDistanceX * 2;
			MyPlayerStripEndX = localNum1;
			// The position bar spans the control's width, but never less than MyPlayerPositionMin.
			if (localNum3 < MyPlayerPositionMin)
			{
				localNum3 = MyPlayerPositionMin;
			}
			if (MyPlayerItem.UsePosition)
			{
				PlayerVisibleField(9, true, 0, MyHeight - MyPlayerPositionY, localNum3, MyPlayerPositionHeight);
			}
			else
			{
				PlayerVisibleField(9, false);
			}
		}

		/// <summary>
		/// PlayerEnd runs first, so at most one medium plays at a time and its threads and download
		/// are closed before the hovered item is taken over.
		/// </summary>
		private void PlayerBegin()
		{
			PlayerEnd();
			MyPlayerPageItem = MyHoverPageItem;
			MyPlayerItem = ((TDHelpPlayer)MyHoverPageItem.Item).Item;
			MyPlayerItem.Error = false;
			PlayerChangedSymbol(8, 10);
			PlayerChangedSymbol(5, 7);
			// A download that is not cached yet starts the internet transfer and the cache folder,
			// and then returns. No playback thread starts here: PlayerStart sets the wait flag and
			// the timer, which carry the download on.
			if (MyPlayerItem.UseDownload)
			{
				if (MyPlayerItem.FilePath == null)
				{
					// A URL already saved during this session is reused from the dictionary
					// instead of being downloaded again.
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
		/// Does nothing when no item is playing, so it can be called repeatedly, as ReadOnlyEnd,
		/// PlayerBegin and PlayerError do. The download is saved only after the threads have been
		/// closed.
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
				// Fields 0 to 3 are left as they are; only the player's own fields from index 4
				// upward are hidden.
				var localNum1 = 4;
				while (localNum1 < MyPlayerFieldArray.Length)
				{
					MyPlayerFieldArray[localNum1].Visible = false;
					localNum1++;
				}
			}
		}

		/// <summary>
		/// Fits the media into the item's rectangle on the page, scaled by the read-only zoom
		/// factor and shifted by the scroll position, then centres it. For example, a 400-wide item
		/// showing 300-wide fitted media is offset by 50.
		/// </summary>
		private void PlayerStart()
		{
			int localNum1 = MyHoverRect.X + MyScroll.PosX + (int)(MyPlayerPageItem.ItemLeft * MyReadOnlyZoomFactor);
			int localNum2 = MyHoverRect.Y + MyScroll.PosY + (int)(MyPlayerPageItem.ItemTop * MyReadOnlyZoomFactor);
			int localNum3 = (int)(MyPlayerPageItem.Item.ItemWidth * MyReadOnlyZoomFactor);
			int localNum4 = (int)(MyPlayerPageItem.Item.ItemHeight * MyReadOnlyZoomFactor);
			MyPlayerMode = TDDrawMode.Copy;
			MyPlayerFieldRect = new Rectangle(localNum1, localNum2, localNum3, localNum4);
			int localNum5 = MyPlayerItem.PlayerMemory.Size.Width;
			int localNum6 = MyPlayerItem.PlayerMemory.Size.Height;
			// A zero width or height in the player memory means no media size is known. The cover
			// image size is used instead, or else the item's own size.
			if ((localNum5 == 0) || (localNum6 == 0))
			{
				localNum5 = localNum3;
				localNum6 = localNum4;
				var localTDHelpImage1 = ((TDHelpPlayer)MyPlayerPageItem.Item).Image;
				if (localTDHelpImage1 != null)
				{
					localNum5 = localTDHelpImage1.ImageMemory.ImageSize.Width;
					localNum6 = localTDHelpImage1.ImageMemory.ImageSize.Height;
					MyPlayerMode = localTDHelpImage1.ImageMode;
					MyPlayerImage = localTDHelpImage1.Image;
				}
			}
			var localSize4 = GetImageSize(localNum5, localNum6, localNum3, localNum4);
			if (localNum3 > localSize4.Width)
			{
				localNum1 = localNum1 + (localNum3 - localSize4.Width) / 2;
			}
			if (localNum4 > localSize4.Height)
			{
				localNum2 = localNum2 + (localNum4 - localSize4.Height) / 2;
			}
			MyPlayerThreadRun = false;
			MyPlayerInternetWait = false;
			MyPlayerError = false;
			MyPlayerRect = new Rectangle(localNum1, localNum2, localSize4.Width, localSize4.Height);
			MyPlayerSourceRect = new RectangleF(0.0F, 0.0F, (float)localNum5, (float)localNum6);
			MyPlayerBackColor = MyPlayerItem.Color;
			MyPlayerRepeat = MyPlayerItem.UseRepeat;
			MyPlayerPosition = 0L;
			MyPlayerDuration = MyPlayerItem.PlayerMemory.Duration;
			MyPlayerDownloadPosition = 0L;
			// The source is chosen in this order: streaming uses the URL directly, then a cached
			// download file, then a pending download, then the in-memory bytes.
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

		private void PlayerEnded()
		{
			MyPlayerState = TDPlayerState.Stop;
			MyPlayerPosition = 0L;
			PlayerChangedSymbol(5, 6);
			DrawControl();
		}

		/// <summary>
		/// The error flag stays on the item after PlayerEnd clears the current player, and
		/// PlayerBegin resets it.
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
		/// Video repaints are skipped while playing, since the running thread draws its own frames.
		/// A paint is not queued while one is already pending.
		/// </summary>
		private void PlayerResize()
		{
			switch (MyPlayerItem.PlayerMemory.Type)
			{
				case TDHelpPlayerType.Audio:
					// Plain sound shows its cover image stretched onto a new player image. It
					// prefers the decoded image and falls back to the stored bytes.
					if (((TDHelpPlayer)MyPlayerPageItem.Item).Image != null)
					{
						TDHelpImage localTDHelpImage1 = ((TDHelpPlayer)MyPlayerPageItem.Item).Image;
						if ((localTDHelpImage1.Image != null) || (localTDHelpImage1.ImageMemory.ImageByteArray != null))
						{
							MyPlayerImage = PlayerCreateImage();
							TDDrawSurface localTDDrawSurface1 = new TDDrawSurface(MyPlayerImage);
							if (localTDHelpImage1.Image != null)
							{
								localTDDrawSurface1.DrawImageQuality(TDDrawMode.Stretch, localTDHelpImage1.Image);
							}
							else if (localTDHelpImage1.ImageMemory.ImageByteArray != null)
							{
								localTDDrawSurface1.DrawImageQuality(TDDrawMode.Stretch, TDDrawImage.FromStream(new MemoryStream(localTDHelpImage1.ImageMemory.ImageByteArray, false)));
							}
						}
					}
					break;
				case TDHelpPlayerType.AudioImage:
					if (MySoundThread.HasSend(Item_InsertLeft))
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
					if (MyVideoThread.HasSend(Item_InsertLeft))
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
					if (MyVideoThread.HasSend(Item_InsertLeft))
					{
						return;
					}
					MyVideoThread.SendPaint(PlayerCreateImage(), MyPlayerSourceRect);
					break;
				case TDHelpPlayerType.Gif:
					if (MyGifThread.HasSend(Item_InsertLeft))
					{
						return;
					}
					MyGifThread.SendImage(PlayerCreateImage(), MyPlayerSourceRect);
					MyGifThread.SendPaint();
					break;
				case TDHelpPlayerType.PictureAnimation:
					if (MyPictureAnimationThread.HasSend(Item_InsertRight))
					{
						return;
					}
					MyPictureAnimationThread.SendImage(PlayerCreateImage(), MyPlayerSourceRect);
					MyPictureAnimationThread.SendPaint();
					break;
			}
		}

		/// <summary>
		/// Only a completed download is written to disk. The file gets a fresh random name inside
		/// the session folder, and the URL maps to it so the next PlayerBegin reuses it.
		/// </summary>
		private void PlayerSaveDownload()
		{
			if ((MyPlayerDownload != null) && (MyPlayerDownload.Complete))
			{
				var localObject1 = System.IO.Path.Combine(MyPlayerInternetFolder, GetPlayerFileName());
				if (MyPlayerDownload.SaveToFile(localObject1))
				{
					MyPlayerItem.FilePath = localObject1;
					MyPlayerInternetDictionary[MyPlayerItem.Url] = localObject1;
				}
			}
		}

		/// <summary>
		/// The session folder is created only when the main folder exists or can be made.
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
		/// The dictionary is cleared even when the folder cannot be removed, so no entry can point
		/// at a deleted file. The main folder is removed only after the session folder was removed.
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

		private void PlayerVolume()
		{
			var localTDField1 = MyPlayerFieldArray[10];
			int localNum1 = localTDField1.PosX + MyPlayerVolumePadding.Left;
			// The volume has five steps, counted from the left edge after padding. For example, an
			// offset of 2.5 item widths gives step 3, which is a volume of 0.6. The result is
			// clamped to 1 to 5, so the volume never reaches zero this way.
			var localNum2 = (MyMouseLocation.X - localNum1) / MyPlayerVolumeItemWidth + 1;
			if (localNum2 < 1)
			{
				localNum2 = 1;
			}
			if (localNum2 > 5)
			{
				localNum2 = 5;
			}
			MyPlayerVolume = localNum2 / 5.0d;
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
				// GIF playback has no sound, so volume changes are ignored.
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
		/// Muting sends 0 without touching MyPlayerVolume, so PlayerSound can restore the earlier
		/// level.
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

		private void PlayerPosition()
		{
			var localNum1 = GetPlayerPosition();
			switch (MyPlayerItem.PlayerMemory.Type)
			{
				case TDHelpPlayerType.Audio:
					MySoundThread.SendPosition(localNum1);
					break;
				case TDHelpPlayerType.AudioImage:
					MySoundThread.SendPosition(localNum1);
					break;
				case TDHelpPlayerType.Video:
					MyVideoThread.SendPosition(localNum1);
					break;
				case TDHelpPlayerType.VideoAudio:
					MyVideoThread.SendPosition(localNum1);
					break;
				case TDHelpPlayerType.Gif:
					MyGifThread.SendPosition(localNum1);
					break;
				case TDHelpPlayerType.PictureAnimation:
					MyPictureAnimationThread.SendPosition(localNum1);
					break;
			}
		}
	}
}
