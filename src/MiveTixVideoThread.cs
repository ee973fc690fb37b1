/*
 * Probes downloaded media on a worker thread. RunItem wraps the memory in a MiveTixVideo and
 * passes it to Run, and OnThreadWork fills that object in. It opens the source as video first and
 * falls back to an audio thumbnail reader, recording type, duration and size.
 */
namespace MiveTix
{
    using TDDrawUser;
    using TDMedia;

    public class MiveTixVideoThread : TDThread
    {
        public MiveTixVideoThread()
        {
        }

        protected override void OnThreadWork()
        {
            // ThreadObject must be the MiveTixVideo passed by RunItem; any other object makes
            // the cast throw.
            MiveTixVideo Item = (MiveTixVideo)this.ThreadObject;
            TDVideoPlayer Video = new TDVideoPlayer();
            // If opening fails, only Error is set, and Type, Duration and Size keep their
            // defaults.
            if(Video.OpenSource(Item.Memory))
            {
                Item.Duration = Video.Duration;
                if(Video.HasVideo)
                {
                    if(Video.HasAudio)
                    {
                        Item.Type = TDHelpPlayerType.VideoAudio;
                    }
                    else
                    {
                        Item.Type = TDHelpPlayerType.Video;
                    }
                    Item.Size = Video.Size;
                    Video.Release();
                }
                else
                {
                    // The video player is released before the thumbnail reader opens the same
                    // memory.
                    Video.Release();
                    TDAudioThumbnail Audio = new TDAudioThumbnail();
                    // Audio counts as AudioImage only when a cover image exists; otherwise Size is
                    // reset to empty.
                    if(Audio.OpenSource(Item.Memory) && Audio.Image != null)
                    {
                        Item.Type = TDHelpPlayerType.AudioImage;
                        Item.Size = Audio.Image.Size;
                        Audio.Release();
                    }
                    else
                    {
                        Item.Type = TDHelpPlayerType.Audio;
                        Item.Size = new System.Drawing.Size();
                        Audio.Release();
                    }
                }
            }
            else
            {
                Video.Release();
                Item.Error = true;
            }
        }

        public void RunItem(TDDownloadMemory Memory)
        {
            this.Run(new MiveTixVideo(Memory));
        }
    }
}
