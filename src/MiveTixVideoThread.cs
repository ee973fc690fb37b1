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
            MiveTixVideo Type = (MiveTixVideo)this.ThreadObject;
            TDVideoPlayer Video = new TDVideoPlayer();
            if(Video.OpenSource(Type.Memory))
            {
                Type.Duration = Video.Duration;
                if(Video.HasVideo)
                {
                    if(Video.HasAudio)
                    {
                        Type.Type = TDHelpPlayerType.VideoAudio;
                    }
                    else
                    {
                        Type.Type = TDHelpPlayerType.Video;
                    }
                    Type.Size = Video.Size;
                    Video.Release();
                }
                else
                {
                    // Releases the player before the same memory is opened again for the cover-art
                    // check.
                    Video.Release();
                    TDAudioThumbnail Audio = new TDAudioThumbnail();
                    if(Audio.OpenSource(Type.Memory) && Audio.Image != null)
                    {
                        Type.Type = TDHelpPlayerType.AudioImage;
                        Type.Size = Audio.Image.Size;
                        Audio.Release();
                    }
                    else
                    {
                        Type.Type = TDHelpPlayerType.Audio;
                        Type.Size = new System.Drawing.Size();
                        Audio.Release();
                    }
                }
            }
            else
            {
                Video.Release();
                // Duration, Type and Size keep their default values when opening fails.
                Type.Error = true;
            }
        }

        public void RunItem(TDDownloadMemory Memory)
        {
            this.Run(new MiveTixVideo(Memory));
        }
    }
}
