/*
 * Drives the control's media playback and page-image downloads through worker threads: a video,
 * sound, gif or picture-animation thread for the current player item, an internet thread for a
 * remote player file, and a second internet thread plus a download-image thread for page images.
 * Each Start method subscribes the thread's events before calling Run, and each ResultClose or
 * Close method unsubscribes them and nulls the field. The MessageRun methods send the open
 * command, and the Result methods react to open, position and paint replies. Several handlers
 * answer by editing the passed message and setting Send instead of issuing a new command. Fields
 * such as MyPlayerImage, MyPlayerPosition, MyPlayerInternetWait and MyPlayerInternetDictionary
 * carry state from one step to the next.
 */
using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using TDDraw;
using TDMedia;

using IOSystem;
using TDDrawUser;

namespace MiveTix {
	public partial class MiveTixPageControl : TDDrawControl {

		/// <summary>
		/// Pauses before seeking, so the thread that matches the item's player type moves to the
		/// new position while halted. A player type with no case here sends nothing.
		/// </summary>
		private void PlayerPositionPause() {
			long lPosition = GetPlayerPosition();
			switch (MyPlayerItem.PlayerMemory.Type) {
				case TDHelpPlayerType.Audio: {
					MySoundThread.SendPause();
					MySoundThread.SendPosition(lPosition);
                    break;
				}
				case TDHelpPlayerType.AudioImage: {
					MySoundThread.SendPause();
					MySoundThread.SendPosition(lPosition);
                    break;
				}
				case TDHelpPlayerType.Video: {
					MyVideoThread.SendPause();
					MyVideoThread.SendPosition(lPosition);
                    break;
				}
				case TDHelpPlayerType.VideoAudio: {
					MyVideoThread.SendPause();
					MyVideoThread.SendPosition(lPosition);
                    break;
				}
				case TDHelpPlayerType.Gif: {
					MyGifThread.SendPause();
					MyGifThread.SendPosition(lPosition);
                    break;
				}
				case TDHelpPlayerType.PictureAnimation: {
					MyPictureAnimationThread.SendPause();
					MyPictureAnimationThread.SendPosition(lPosition);
                    break;
				}
			}
		}

		/// <summary>
		/// Does the same in the opposite order: it seeks first and then plays, so playback starts
		/// at the position GetPlayerPosition returns and not at the old one.
		/// </summary>
		private void PlayerPositionPlay() {
			long lPosition = GetPlayerPosition();
			switch (MyPlayerItem.PlayerMemory.Type) {
				case TDHelpPlayerType.Audio: {
					MySoundThread.SendPosition(lPosition);
					MySoundThread.SendPlay();
                    break;
				}
				case TDHelpPlayerType.AudioImage: {
					MySoundThread.SendPosition(lPosition);
					MySoundThread.SendPlay();
                    break;
				}
				case TDHelpPlayerType.Video: {
					MyVideoThread.SendPosition(lPosition);
					MyVideoThread.SendPlay();
                    break;
				}
				case TDHelpPlayerType.VideoAudio: {
					MyVideoThread.SendPosition(lPosition);
					MyVideoThread.SendPlay();
                    break;
				}
				case TDHelpPlayerType.Gif: {
					MyGifThread.SendPosition(lPosition);
					MyGifThread.SendPlay();
                    break;
				}
				case TDHelpPlayerType.PictureAnimation: {
					MyPictureAnimationThread.SendPosition(lPosition);
					MyPictureAnimationThread.SendPlay();
                    break;
				}
			}
		}

		/// <summary>
		/// Creates a blank frame the size of the player area, filled with the back color. The open
		/// handlers hand it to the thread as its first drawing target.
		/// </summary>
		private TDDrawImage PlayerCreateImage() {
			return new TDDrawImage(MyPlayerRect.Width, MyPlayerRect.Height, MyPlayerBackColor);
		}

		/// <summary>
		/// Swaps in the frame the thread just drew and returns the old frame so the thread can draw
		/// the next one. The old frame is reused only if it still matches MyPlayerRect; a null
		/// frame or a resized player area gets a fresh blank one. Any displayed frame also clears
		/// the error flag that VideoMessageError sets.
		/// </summary>
		private TDDrawImage PlayerUpdateImage(TDDrawImage Image) {
			TDDrawImage lImage = MyPlayerImage;
			MyPlayerImage = Image;
			MyPlayerError = false;
			if (lImage == null || lImage.Size != MyPlayerRect.Size) return new TDDrawImage(MyPlayerRect.Width, MyPlayerRect.Height, MyPlayerBackColor);
			return lImage;
		}

		private void StartVideoThread() {

			//Create the video thread
			MyVideoThread = new TDVideoThread();
			// Both handlers are attached before Run, so replies that arrive as soon as the thread
			// starts still reach this control.
			MyVideoThread.ResultEvent += new TDPlayerThread.ResultHandle(VideoThread_ResultEvent);
			MyVideoThread.MessageEvent += new TDPlayerThread.MessageHandle(VideoThread_MessageEvent);

			//Start the video thread
			MyVideoThread.Run();
		}

		/// <summary>
		/// A null guard, because the video thread may never have been started or may already be
		/// released by VideoResultClose.
		/// </summary>
		private void CloseWaitVideoThread() {
			if (MyVideoThread == null) return;
			MyVideoThread.SendCloseWait(MyDevice);
		}

		/// <summary>
		/// Repeat is sent before the open command. The source is chosen in a fixed order:
		/// downloaded memory first, then a file path, and only when both are null the in-memory
		/// pointer.
		/// </summary>
		private void VideoMessageRun() {
			MyVideoThread.SendRepeat(MyPlayerRepeat);

            if (MyPlayerDownload == null) {
                if (MyPlayerFilePath == null) {
                    MyVideoThread.SendOpenPointer(MyPlayerMemory.Memory);
                } else {
                    MyVideoThread.SendOpenFile(MyPlayerFilePath);
                }

            } else {
                MyVideoThread.SendOpenMemory(MyPlayerDownload);
            }
		}

		/// <summary>
		/// On the way in, Extra holds the frame's position as a long. The message is then rewritten
		/// to carry the recycled frame and the source rectangle, and Send is set false.
		/// </summary>
		private void VideoMessageImage(TDPlayerThreadMessage Message) {
			long lPosition = (long)Message.Extra;
			Message.Value = PlayerUpdateImage((TDDrawImage)Message.Value);
			Message.Extra = MyPlayerSourceRect;
			Message.Send = false;
			MyPlayerPosition = lPosition;

			base.DrawControl();
		}

		private void VideoMessageEnded() {
			PlayerEnded();
		}

		/// <summary>
		/// Error 5 only sets MyPlayerError and redraws, and playback is not stopped. The next frame
		/// through PlayerUpdateImage clears the flag again. Any other code ends the item through
		/// PlayerError.
		/// </summary>
		private void VideoMessageError(int Error) {
			if (Error == 5) {
				MyPlayerError = true;
				base.DrawControl();

			} else {
				PlayerError();
			}
		}

		/// <summary>
		/// Removing new delegate instances works because delegates compare equal when their target
		/// and method match. Nulling the field afterwards is what CloseWaitVideoThread and
		/// PlayerPositionPause rely on to tell a live thread from a closed one.
		/// </summary>
		private void VideoResultClose() {
			MyVideoThread.ResultEvent -= new TDPlayerThread.ResultHandle(VideoThread_ResultEvent);
			MyVideoThread.MessageEvent -= new TDPlayerThread.MessageHandle(VideoThread_MessageEvent);
			MyVideoThread = null;
		}

		/// <summary>
		/// The video thread reports only states 2 and 4 as usable; any other state value ends the
		/// item as an error.
		/// </summary>
		private void VideoResultOpen(int State) {
			const int PS_STOP = 2;
			const int PS_PLAY = 4;

			// The open result arrives once any download has been accepted as the source, so the
			// wait flag that ErrorPlayerInternet checks is cleared here.
			MyPlayerInternetWait = false; //Download is complete

			switch (State) {
				case PS_STOP: break;
				case PS_PLAY: break;
				default: {
					PlayerError();
					return;
				}
			}
			// The first drawing frame, the volume and then play are sent in this order, so the
			// thread has a target before it renders its first frame.
			MyVideoThread.SendImage(PlayerCreateImage(), MyPlayerSourceRect);
			MyVideoThread.SendVolume(MyPlayerVolume);
			MyVideoThread.SendPlay();
			MyPlayerState = TDPlayerState.Play;

			PlayerMakeStrip();

			base.DrawControl();
		}

		/// <summary>
		/// A repeated reply that has already fallen behind the thread's live Position is sent back
		/// with the current value. For example, a reply of 1000 while the thread is at 1500 goes
		/// back with 1500. The displayed position still uses the reported value.
		/// </summary>
		private void VideoResultPosition(TDPlayerThreadMessage Message) {
			long lPosition = (long)Message.Value;
			if (Message.Repeat && MyVideoThread.Position != lPosition) {
				Message.Send = true;
				Message.Value = MyVideoThread.Position;
			}
			// Repeat is cleared so the same message is not sent back a second time.
			Message.Repeat = false;

			MyPlayerPosition = lPosition;

			base.DrawControl();
		}

		/// <summary>
		/// A repeated paint reply carries the recycled frame back inside the message itself.
		/// Otherwise the frame goes back to the thread through a separate SendImage command.
		/// </summary>
		private void VideoResultPaint(TDPlayerThreadMessage Message) {
			if (Message.Repeat) {
				Message.Send = true;
				Message.Value = PlayerUpdateImage((TDDrawImage)Message.Value);
				Message.Extra = MyPlayerSourceRect;
			} else {
				MyVideoThread.SendImage(PlayerUpdateImage((TDDrawImage)Message.Value), MyPlayerSourceRect);
			}

			base.DrawControl();
		}

		private void StartSoundThread() {

			//Create the sound thread
			MySoundThread = new TDSoundThread();
			MySoundThread.ResultEvent += new TDPlayerThread.ResultHandle(SoundThread_ResultEvent);
			MySoundThread.MessageEvent += new TDPlayerThread.MessageHandle(SoundThread_MessageEvent);

			//Start the sound thread
			MySoundThread.Run();
		}

		private void CloseWaitSoundThread() {
			if (MySoundThread == null) return;
			MySoundThread.SendCloseWait(MyDevice);
		}

		/// <summary>
		/// Only the cover-image audio type asks for info before the open command; plain audio skips
		/// it.
		/// </summary>
		private void SoundMessageRun() {
			MySoundThread.SendRepeat(MyPlayerRepeat);
			// Only sound with a cover image asks for info before opening.
			if (MyPlayerItem.PlayerMemory.Type == TDHelpPlayerType.AudioImage) MySoundThread.SendInfo(true);

            if (MyPlayerDownload == null) {
                if (MyPlayerFilePath == null) {
                    MySoundThread.SendOpenPointer(MyPlayerMemory.Memory);
                } else {
                    MySoundThread.SendOpenFile(MyPlayerFilePath);
                }

            } else {
                MySoundThread.SendOpenMemory(MyPlayerDownload);
            }
		}

		private void SoundMessageEnded() {
			PlayerEnded();
		}

		/// <summary>
		/// Stores the position the trigger reports and redraws, so the progress display follows
		/// playback.
		/// </summary>
		private void SoundMessageTrigger(long Position) {
			MyPlayerPosition = Position;

			base.DrawControl();
		}

		private void SoundMessageErrorAudio() {
			PlayerError();
		}

		private void SoundResultClose() {
			MySoundThread.ResultEvent -= new TDPlayerThread.ResultHandle(SoundThread_ResultEvent);
			MySoundThread.MessageEvent -= new TDPlayerThread.MessageHandle(SoundThread_MessageEvent);
			MySoundThread = null;
		}

		/// <summary>
		/// The sound thread uses its own state numbers. Only PS_ERROR stops here; pause and play
		/// also get a drawing frame, while stop or any unlisted state goes on to volume and play
		/// without one.
		/// </summary>
		private void SoundResultOpen(int State) {
			const int PS_STOP = 0;
			const int PS_ERROR = 1;
			const int PS_PAUSE = 2;
			const int PS_PLAY = 4;

			MyPlayerInternetWait = false; //Download is complete

			switch (State) {
				case PS_ERROR: {
					PlayerError();
					return;
				}
				case PS_PAUSE: {
					MySoundThread.SendPaint(PlayerCreateImage(), MyPlayerSourceRect);
					break;
				}
				case PS_PLAY: {
					MySoundThread.SendPaint(PlayerCreateImage(), MyPlayerSourceRect);
					break;
				}
				case PS_STOP: break;
			}
			MySoundThread.SendVolume(MyPlayerVolume);
			// The trigger is started before play, with the value 90.
			MySoundThread.SendTriggerRun(90);
			MySoundThread.SendPlay();
			MyPlayerState = TDPlayerState.Play;

			PlayerMakeStrip();

			base.DrawControl();
		}

		/// <summary>
		/// Follows the same rule as VideoResultPosition, but checks the sound thread's live
		/// Position.
		/// </summary>
		private void SoundResultPosition(TDPlayerThreadMessage Message) {
			long lPosition = (long)Message.Value;
			if (Message.Repeat && MySoundThread.Position != lPosition) {
				Message.Send = true;
				Message.Value = MySoundThread.Position;
			}
			Message.Repeat = false;

			MyPlayerPosition = lPosition;

			base.DrawControl();
		}

		private void SoundResultPaint(TDPlayerThreadMessage Message) {
			if (Message.Repeat) {
				Message.Send = true;
				Message.Value = PlayerUpdateImage((TDDrawImage)Message.Value);
				Message.Extra = MyPlayerSourceRect;
			} else {
				MySoundThread.SendImage(PlayerUpdateImage((TDDrawImage)Message.Value), MyPlayerSourceRect);
			}

			base.DrawControl();
		}

		private void StartGifThread() {

			//Create the gif thread
			MyGifThread = new TDGifThread();
			MyGifThread.ResultEvent += new TDPlayerThread.ResultHandle(GifThread_ResultEvent);
			MyGifThread.MessageEvent += new TDPlayerThread.MessageHandle(GifThread_MessageEvent);

			//Start the gif thread
			MyGifThread.Run();
		}

		private void CloseWaitGifThread() {
			if (MyGifThread == null) return;
			MyGifThread.SendCloseWait(MyDevice);
		}

		/// <summary>
		/// Opens the source in the same order as VideoMessageRun: download memory, then file path,
		/// then memory pointer.
		/// </summary>
		private void GifMessageRun() {
			MyGifThread.SendRepeat(MyPlayerRepeat);

            if (MyPlayerDownload == null) {
                if (MyPlayerFilePath == null) {
                    MyGifThread.SendOpenPointer(MyPlayerMemory.Memory);
                } else {
                    MyGifThread.SendOpenFile(MyPlayerFilePath);
                }

            } else {
                MyGifThread.SendOpenMemory(MyPlayerDownload);
            }
		}

		/// <summary>
		/// Unlike the video and picture-animation versions, this handler leaves Send as it arrived.
		/// It only swaps in the recycled frame and stores the position that came in Extra.
		/// </summary>
		private void GifMessageImage(TDPlayerThreadMessage Message) {
			long lPosition = (long)Message.Extra;
			Message.Value = PlayerUpdateImage((TDDrawImage)Message.Value);
			Message.Extra = MyPlayerSourceRect;
			MyPlayerPosition = lPosition;

			base.DrawControl();
		}

		private void GifMessageEnded() {
			PlayerEnded();
		}

		private void GifMessageTrigger(long Position) {
			MyPlayerPosition = Position;

			base.DrawControl();
		}

		private void GifMessageErrorRelease() {
			PlayerError();
		}

		private void GifResultClose() {
			MyGifThread.ResultEvent -= new TDPlayerThread.ResultHandle(GifThread_ResultEvent);
			MyGifThread.MessageEvent -= new TDPlayerThread.MessageHandle(GifThread_MessageEvent);
			MyGifThread = null;
		}

		/// <summary>
		/// The gif thread treats states 0 and 1 as failures; any other state starts playback. No
		/// branch here clears MyPlayerInternetWait, because for a downloaded gif
		/// PlayerInternetMessageEnded clears it before the thread starts.
		/// </summary>
		private void GifResultOpen(int State) {
			const int PS_STOP = 0;
			const int PS_RESET = 1;

			switch (State) {
				case PS_STOP: {
					PlayerError();
					break;
				}
				case PS_RESET: {
					PlayerError();
					break;
				}
				default: {
					MyGifThread.SendImage(PlayerCreateImage(), MyPlayerSourceRect);
					MyGifThread.SendTriggerRun(90);
					MyGifThread.SendPlay();
					MyPlayerState = TDPlayerState.Play;

					PlayerMakeStrip();

					base.DrawControl();
					break;
				}
			}
		}

		private void GifResultPosition(TDPlayerThreadMessage Message) {
			long lPosition = (long)Message.Value;
			if (Message.Repeat && MyGifThread.Position != lPosition) {
				Message.Send = true;
				Message.Value = MyGifThread.Position;
			}
			Message.Repeat = false;

			MyPlayerPosition = lPosition;

			base.DrawControl();
		}

		/// <summary>
		/// The frame is not swapped in here. The message is sent back only when it is a repeat, and
		/// the thread keeps the image.
		/// </summary>
		private void GifResultPaint(TDPlayerThreadMessage Message) {
			Message.Send = Message.Repeat; //The image is stored for later use
		}

		private void StartPictureAnimationThread() {

			//Create the picture animation thread
			MyPictureAnimationThread = new TDPictureAnimationThread();
			MyPictureAnimationThread.ResultEvent += new TDPlayerThread.ResultHandle(PictureAnimationThread_ResultEvent);
			MyPictureAnimationThread.MessageEvent += new TDPlayerThread.MessageHandle(PictureAnimationThread_MessageEvent);

			//Start the picture animation thread
			MyPictureAnimationThread.Run();
		}

		private void CloseWaitPictureAnimationThread() {
			if (MyPictureAnimationThread == null) return;
			MyPictureAnimationThread.SendCloseWait(MyDevice);
		}

		/// <summary>
		/// Sends no repeat before opening; PictureAnimationResultOpen sends it after a successful
		/// open.
		/// </summary>
		private void PictureAnimationMessageRun() {
            if (MyPlayerDownload == null) {
                if (MyPlayerFilePath == null) {
                    MyPictureAnimationThread.SendOpenPointer(MyPlayerMemory.Memory);
                } else {
                    MyPictureAnimationThread.SendOpenFile(MyPlayerFilePath);
                }

            } else {
                MyPictureAnimationThread.SendOpenMemory(MyPlayerDownload);
            }
		}

		/// <summary>
		/// Works like VideoMessageImage: the position comes from Extra, the recycled frame goes
		/// back in Value, and Send is set false.
		/// </summary>
		private void PictureAnimationMessageImage(TDPlayerThreadMessage Message) {
			long lPosition = (long)Message.Extra;
			Message.Value = PlayerUpdateImage((TDDrawImage)Message.Value);
			Message.Extra = MyPlayerSourceRect;
			Message.Send = false;
			MyPlayerPosition = lPosition;

			base.DrawControl();
		}

		private void PictureAnimationMessageEnded() {
			PlayerEnded();
		}

		private void PictureAnimationMessageTrigger(long Position) {
			MyPlayerPosition = Position;

			base.DrawControl();
		}

		private void PictureAnimationMessageErrorRelease(int Error) {
			PlayerError();
		}

		private void PictureAnimationResultClose() {
			MyPictureAnimationThread.ResultEvent -= new TDPlayerThread.ResultHandle(PictureAnimationThread_ResultEvent);
			MyPictureAnimationThread.MessageEvent -= new TDPlayerThread.MessageHandle(PictureAnimationThread_MessageEvent);
			MyPictureAnimationThread = null;
		}

		/// <summary>
		/// Any state other than 0 counts as opened. The thread is then set up in order (repeat,
		/// rewind to 0, back color, first frame, trigger) before play, so the first frame is drawn
		/// from the start with the right background.
		/// </summary>
		private void PictureAnimationResultOpen(int State) {
			const int PS_STOP = 0;

			if (State == PS_STOP) {
				PlayerError();
				return;
			}
			MyPictureAnimationThread.SendRepeat(MyPlayerRepeat);
			MyPictureAnimationThread.SendPosition(0);
			MyPictureAnimationThread.SendBackColor(MyPlayerBackColor);
			MyPictureAnimationThread.SendImage(PlayerCreateImage(), MyPlayerSourceRect);
			MyPictureAnimationThread.SendTriggerRun(90);
			MyPictureAnimationThread.SendPlay();
			MyPlayerState = TDPlayerState.Play;

			PlayerMakeStrip();

			base.DrawControl();
		}

		private void PictureAnimationResultPosition(TDPlayerThreadMessage Message) {
			long lPosition = (long)Message.Value;
			if (Message.Repeat && MyPictureAnimationThread.Position != lPosition) {
				Message.Send = true;
				Message.Value = MyPictureAnimationThread.Position;
			}
			Message.Repeat = false;

			MyPlayerPosition = lPosition;

			base.DrawControl();
		}

		private void PictureAnimationResultPaint(TDPlayerThreadMessage Message) {
			Message.Send = Message.Repeat; //The image is stored for later use
		}

		/// <summary>
		/// Images that need no download go straight to the field image thread at the zoom factor
		/// for the current mode. A downloadable image first has its shown image and wait index
		/// reset.
		/// </summary>
		private void MakeImageDownload(TDHelpImage ImageItem) {
			if (ImageItem == null) return;
			if (!ImageItem.UseDownload) {
				MyFieldImageThread.AddItem(false, MyReadOnly? MyReadOnlyZoomFactor: MyWriteableZoomFactor, ImageItem);
				return;
			}

			ImageItem.WaitIndex = 0;
			ImageItem.Image = null;

			// A URL that is already in the dictionary reuses the saved file. An unknown URL is
			// queued for the internet thread, and the return skips the download-image thread until
			// the fetch ends.
			if (ImageItem.ImageMemory.FilePath == null) {
				if (MyPlayerInternetDictionary.ContainsKey(ImageItem.ImageMemory.Url)) {
					ImageItem.ImageMemory.FilePath = MyPlayerInternetDictionary[ImageItem.ImageMemory.Url];

				} else {
					MyDownloadImageList.Add(new TDHelpDownloadImage(ImageItem));
					return;
				}
			}
			// The download-image thread is created on first use and kept for the rest of the page.
			if (MyDownloadImageThread == null) StartDownloadImageThread();
			MyDownloadImageThread.AddItem(new TDHelpDownloadImage(ImageItem));
			MyDownloadImageThread.RunNext(); //Run the image download thread
		}

		/// <summary>
		/// Builds the image work for the current page. Earlier queues and threads are dropped
		/// first, so images from another page are not mixed in.
		/// </summary>
		private void StartImageDownload() {
			if (MyPage == null) return;
			MyDownloadImageList.Clear(); //In case a save a new page is called before the old one is destroyed
			CloseImageInternet();
			CloseDownloadImageThread();

			// Each animated item gets its first frame time as the current millisecond tick plus
			// its own start delay, so all delays count from the same moment.
			long lTime = IOTime.MilliTicks;
			foreach (TDHelpPageLine LineItem in MyPage.ItemList) {
				foreach (TDHelpPageItem PageItem in LineItem.ItemList) {
					if (PageItem.UseImageAnimate) {
						PageItem.ImageIndex = 0;
						PageItem.ImageTime = lTime + PageItem.ImageStartTime;
						MyTimerList.Add(PageItem);
					}
					if (PageItem.ImageMemory != null) MyPageImageThread.AddItem(true, MyReadOnly? MyReadOnlyZoomFactor: MyWriteableZoomFactor, PageItem.ImageMemory);

					switch (PageItem.Item.Type) {
						case TDHelpPageType.Image: MakeImageDownload((TDHelpImage)PageItem.Item); break;
						case TDHelpPageType.Player: MakeImageDownload(((TDHelpPlayer)PageItem.Item).Image); break;
					}
				}
			}
			MyFieldImageThread.RunNext(); //Run the image thread
			MyPageImageThread.RunNext(); //Run the image thread
			// The timer runs only when there is work: a field image in progress, an animated item,
			// or an image waiting for download.
			if (MyFieldImageThread.RunItem != null || MyTimerList.Count > 0 || MyDownloadImageList.Count > 0) MyTimer.Enabled = true; //Start the timer

			if (MyDownloadImageList.Count == 0) return;
			if (MyDownloadImageThread == null) StartDownloadImageThread();
			// A null message makes NextImageDownload send its request as a new command rather than
			// as a reply.
			NextImageDownload(null);
		}

		/// <summary>
		/// Resets the page to an undownloaded state: errors and saved file paths on images and
		/// player items are cleared, so a later StartImageDownload fetches them again or finds them
		/// through the dictionary.
		/// </summary>
		private void CloseImageDownload() {
			if (MyPage == null) return;
			MyDownloadImageList.Clear(); //In case a save a new page is called before the old one is destroyed
			CloseImageInternet();
			CloseDownloadImageThread();
			if (MyTimerList.Count > 0) MyTimerList.Clear();

			foreach (TDHelpPageLine LineItem in MyPage.ItemList) {
				foreach (TDHelpPageItem PageItem in LineItem.ItemList) {
					if (PageItem.UseImageAnimate) PageItem.ImageIndex = 0;

					switch (PageItem.Item.Type) {
						case TDHelpPageType.Image: {
							TDHelpImage ImageItem = (TDHelpImage)PageItem.Item;
							ImageItem.ImageMemory.Error = false;
							ImageItem.ImageMemory.FilePath = null;
							break;
						}
						case TDHelpPageType.Player: {
							TDHelpPlayer PlayerItem = (TDHelpPlayer)PageItem.Item;
							TDHelpImage lImage = PlayerItem.Image;
							if (lImage != null) {
								lImage.ImageMemory.Error = false;
								lImage.ImageMemory.FilePath = null;
							}
							PlayerItem.Item.Error = false;
							PlayerItem.Item.FilePath = null;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Takes URLs off the queue in order. URLs that are already saved are handed straight to
		/// the download-image thread, and the loop stops at the first URL that must be fetched.
		/// </summary>
		private void NextImageDownload(TDPlayerThreadMessage Message) {
			if (MyDownloadImageList.Count == 0) {
				CloseImageInternet();
				return;
			}
			while (MyDownloadImageList.Count > 0) {
				MyDownloadImage = MyDownloadImageList[0];
				MyDownloadImageList.RemoveAt(0);

				if (MyPlayerInternetDictionary.ContainsKey(MyDownloadImage.Url)) {
					MyDownloadImage.FilePath = MyPlayerInternetDictionary[MyDownloadImage.Url];
					MyDownloadImage.Item.ImageMemory.FilePath = MyDownloadImage.FilePath;
					if (MyDownloadImageThread == null) StartDownloadImageThread();
					MyDownloadImageThread.AddItem(MyDownloadImage);
					MyDownloadImageThread.RunNext(); //Run the image download thread
					MyDownloadImage = null;
					continue;//while (MyDownloadImageList.Count > 0)
				}
				break;
			}
			// A null here means every queued URL was already saved, so the internet thread is no
			// longer needed.
			if (MyDownloadImage == null) {
				CloseImageInternet(); //Download is complete
				return;
			}

			// When no internet thread exists, the folder is created and the thread started.
			// ImageInternetMessageRun then opens MyDownloadImage.Url. A live thread either gets a
			// new open command or, when called with a message, has that message rewritten to carry
			// the next URL.
			if (MyImageInternet == null) {
				PlayerCreateFolder();
				StartImageInternet();
			} else if (Message == null) {
				MyImageInternet.SendOpenHttp(MyDownloadImage.Url);
			} else {
				Message.Value = MyDownloadImage.Url;
				Message.Extra = null;
				Message.Send = true;
			}
		}

		/// <summary>
		/// On failure only the image's error flag is set. On success the image gets a new file in
		/// the download folder, the URL is recorded so later requests reuse it, and the item goes
		/// to the download-image thread.
		/// </summary>
		private void EndedImageDownload(bool Error, TDPlayerThreadMessage Message) {
			if (Error) {
				MyDownloadImage.Item.ImageMemory.Error = true;
			} else {
				MyDownloadImage.SavePath = System.IO.Path.Combine(MyPlayerInternetFolder, GetPlayerFileName());
				MyPlayerInternetDictionary[MyDownloadImage.Url] = MyDownloadImage.SavePath;
				if (MyDownloadImageThread == null) StartDownloadImageThread();
				MyDownloadImageThread.AddItem(MyDownloadImage);
				MyDownloadImageThread.RunNext(); //Run the image download thread
			}
			// The current item is cleared before NextImageDownload runs, because that method
			// treats a null MyDownloadImage as the end of the queue. The passed message lets the
			// next request travel back as the reply.
			MyDownloadImage = null;
			NextImageDownload(Message);

			base.DrawControl();
		}

		private void StartDownloadImageThread() {

			//Create the download image thread
			MyDownloadImageThread = new TDHelpDownloadImageThread();
			MyDownloadImageThread.ResultEvent += new TDThread.ResultHandle(DownloadImageThread_ResultEvent);
		}

		/// <summary>
		/// Pending items are cleared before Close, so the thread does not go on to process queued
		/// work for a page that is being left.
		/// </summary>
		private void CloseDownloadImageThread() {
			if (MyDownloadImageThread == null) return;
			MyDownloadImageThread.Clear();
			MyDownloadImageThread.Close();
			MyDownloadImageThread.ResultEvent -= new TDThread.ResultHandle(DownloadImageThread_ResultEvent);
			MyDownloadImageThread = null;
		}

		private void StartImageInternet() {

			//Create the internet thread
			MyImageInternet = new TDInternetThread();
			MyImageInternet.ResultEvent += new TDPlayerThread.ResultHandle(ImageInternet_ResultEvent);
			MyImageInternet.MessageEvent += new TDPlayerThread.MessageHandle(ImageInternet_MessageEvent);

			//Start the internet thread
			MyImageInternet.Run();
		}

		/// <summary>
		/// Unlike the player threads, this one is not waited for: a close is sent, and the handlers
		/// and the field are released at once.
		/// </summary>
		private void CloseImageInternet() {
			if (MyImageInternet == null) return;
			MyImageInternet.SendClose();
			MyImageInternet.ResultEvent -= new TDPlayerThread.ResultHandle(ImageInternet_ResultEvent);
			MyImageInternet.MessageEvent -= new TDPlayerThread.MessageHandle(ImageInternet_MessageEvent);
			MyImageInternet = null;
		}

		/// <summary>
		/// Also drops the image in progress, so EndedImageDownload cannot be reached for it after
		/// the thread is gone.
		/// </summary>
		private void ImageInternetResultClose() {
			MyImageInternet.ResultEvent -= new TDPlayerThread.ResultHandle(ImageInternet_ResultEvent);
			MyImageInternet.MessageEvent -= new TDPlayerThread.MessageHandle(ImageInternet_MessageEvent);
			MyImageInternet = null;
			MyDownloadImage = null;
		}

		/// <summary>
		/// Only state 1 means the request opened, and then the download memory comes in Extra. Any
		/// other state marks the image as failed and uses the same message to ask for the next URL.
		/// </summary>
		private void ImageInternetResultOpenHttp(int State, TDPlayerThreadMessage Message) {
			const int PS_OPEN = 1;

			switch (State) {
				case PS_OPEN: {
					MyDownloadImage.Memory = (TDDownloadMemory)Message.Extra;
					break;
				}
				default: {
					EndedImageDownload(true, Message);
					return;
				}
			}
		}
		/// <summary>
		/// Sets the agent name and read size before the first request; MyDownloadImage must already
		/// be set by NextImageDownload.
		/// </summary>
		private void ImageInternetMessageRun() {
			MyImageInternet.SendAgent("MiveTix");
			MyImageInternet.SendReadSize(65535);
			MyImageInternet.SendOpenHttp(MyDownloadImage.Url);
		}

		private void ImageInternetMessageEnded() {
			EndedImageDownload(false, null);
		}

		private void ImageInternetMessageErrorRelease() {
			EndedImageDownload(true, null);
		}

		private void StartPlayerInternet() {

			//Create the internet thread
			MyPlayerInternet = new TDInternetThread();
			MyPlayerInternet.ResultEvent += new TDPlayerThread.ResultHandle(PlayerInternet_ResultEvent);
			MyPlayerInternet.MessageEvent += new TDPlayerThread.MessageHandle(PlayerInternet_MessageEvent);

			//Start the internet thread
			MyPlayerInternet.Run();
		}

		private void CloseWaitPlayerInternet() {
			if (MyPlayerInternet == null) return;
			MyPlayerInternet.SendCloseWait(MyDevice);
		}

		/// <summary>
		/// Marks the player item as failed only while its download is still awaited. Once an open
		/// result or a completed download has cleared the flag, the error is not recorded.
		/// </summary>
		private void ErrorPlayerInternet() {
			if (MyPlayerInternetWait) MyPlayerItem.Error = true; //Download is not open
		}

		private void PlayerInternetResultClose() {
			MyPlayerInternet.ResultEvent -= new TDPlayerThread.ResultHandle(PlayerInternet_ResultEvent);
			MyPlayerInternet.MessageEvent -= new TDPlayerThread.MessageHandle(PlayerInternet_MessageEvent);
			MyPlayerInternet = null;
		}

		/// <summary>
		/// On open, the download memory and its start time are stored. The audio and video types
		/// then start a trigger at 500; gif and picture animation get none and wait for the
		/// download to end. Any other state ends the player as an error.
		/// </summary>
		private void PlayerInternetResultOpenHttp(int State, TDPlayerThreadMessage Message) {
			const int PS_OPEN = 1;

			switch (State) {
				case PS_OPEN: {
					MyPlayerDownload = (TDDownloadMemory)Message.Extra;
					MyPlayerInternetTime = IOTime.MilliTicks;
					switch (MyPlayerItem.PlayerMemory.Type) {
						case TDHelpPlayerType.Audio: {
							MyPlayerInternet.SendTriggerRun(500);
							break;
						}
						case TDHelpPlayerType.AudioImage: {
							MyPlayerInternet.SendTriggerRun(500);
							break;
						}
						case TDHelpPlayerType.Video: {
							MyPlayerInternet.SendTriggerRun(500);
							break;
						}
						case TDHelpPlayerType.VideoAudio: {
							MyPlayerInternet.SendTriggerRun(500);
							break;
						}
					}
					return;
				}
				default: {
					PlayerError();
					return;
				}
			}
		}

		private void PlayerInternetMessageRun() {
			MyPlayerInternet.SendAgent("MiveTix");
			MyPlayerInternet.SendReadSize(65535);
			MyPlayerInternet.SendOpenHttp(MyPlayerInternetUrl);
		}

		/// <summary>
		/// The internet thread is released first. The download position is then set to the full
		/// duration, so the whole file counts as downloaded.
		/// </summary>
		private void PlayerInternetMessageEnded() {
			CloseWaitPlayerInternet();
			switch (MyPlayerItem.PlayerMemory.Type) {
				case TDHelpPlayerType.Audio: {
					MyPlayerDownloadPosition = MyPlayerDuration;
					// An audio thread may already be playing from the partial download, so it is
					// started only once and otherwise just redrawn.
					if (!MyPlayerThreadRun) {
						MyPlayerThreadRun = true;
						StartSoundThread();

					} else {
						base.DrawControl();
					}
					break;
				}
				case TDHelpPlayerType.AudioImage: {
					MyPlayerDownloadPosition = MyPlayerDuration;
					if (!MyPlayerThreadRun) {
						MyPlayerThreadRun = true;
						StartSoundThread();

					} else {
						base.DrawControl();
					}
					break;
				}
				case TDHelpPlayerType.Video: {
					MyPlayerDownloadPosition = MyPlayerDuration;
					if (!MyPlayerThreadRun) {
						MyPlayerThreadRun = true;
						StartVideoThread();

					} else {
						base.DrawControl();
					}
					break;
				}
				case TDHelpPlayerType.VideoAudio: {
					MyPlayerDownloadPosition = MyPlayerDuration;
					if (!MyPlayerThreadRun) {
						MyPlayerThreadRun = true;
						StartVideoThread();

					} else {
						base.DrawControl();
					}
					break;
				}
				// Gif and picture animation start only after the full download, so the wait flag
				// is cleared here rather than in their open handlers.
				case TDHelpPlayerType.Gif: {
					MyPlayerDownloadPosition = MyPlayerDuration;
					MyPlayerInternetWait = false; //Download is complete
					StartGifThread();
					break;
				}
				case TDHelpPlayerType.PictureAnimation: {
					MyPlayerDownloadPosition = MyPlayerDuration;
					MyPlayerInternetWait = false; //Download is complete
					StartPictureAnimationThread();
					break;
				}
			}
		}
	}
}
