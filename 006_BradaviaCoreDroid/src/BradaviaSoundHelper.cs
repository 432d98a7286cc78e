using System;
using System.Collections.Generic;
using Android.Content.Res;
using Android.Media;
using Android.Util;

namespace Bradavia.Core.Droid
{
    /// <summary>
    /// Two players share one IsPlaying flag: while one plays, a file descriptor sound is dropped,
    /// although path sounds are still queued.
    /// </summary>
    public class BradaviaSoundHelper
    {
        public delegate void EventHandler_SoundComplete();

        static MediaPlayer m_player = null;
        static MediaPlayer m_player2 = null;

        public static bool IsPlaying = false;

        /// <summary>
        /// Queue of audio paths. The head is the sound now playing and is removed only when it
        /// completes.
        /// </summary>
        static readonly List<string> LstSounds = new List<string>() {};

        /// <summary>
        /// Completion callbacks, one entry for each queued path.
        /// </summary>
        static readonly List<EventHandler_SoundComplete> LstCallBacks = new List<EventHandler_SoundComplete>();

        public static void PlaySound(string fileAudio, EventHandler_SoundComplete completeCallBack = null)
        {
            try
            {
                if (LstSounds.Count > 0 && LstSounds[LstSounds.Count - 1] == fileAudio)
                {
                    Log.Debug("PlaySound", "Double sound");
                }

                // Duplicate suppression only compares with the last queued entry, so A,B,A is kept
                // but A,A becomes a single A, whose completion calls both callbacks.
                if (LstSounds.Count == 0 || LstSounds[LstSounds.Count - 1] != fileAudio)
                {
                    LstSounds.Add(fileAudio);    
                    LstCallBacks.Add(completeCallBack);
                }
                else
                {
                    LstCallBacks[LstCallBacks.Count - 1] += completeCallBack;
                }

                // When playback is already running, the new entry just waits in the queue and the
                // completion handler starts it.
                if (LstSounds.Count > 0 && !IsPlaying)
                {
                    if (m_player == null)
                    {
                        m_player = new MediaPlayer();

                        // The handler is attached only once, when the player is created; it calls
                        // the callback queued with the sound that finished.
                        m_player.Completion += delegate
                        {
                            IsPlaying = false;
                            EventHandler_SoundComplete callBack = LstCallBacks.Count > 0 ? LstCallBacks[0] : null;
                            // Drops the sound that just finished, then starts the next head, if
                            // any, through PlaySound, which handles a file that fails.
                            if(LstSounds.Count > 0) { LstSounds.RemoveAt(0); LstCallBacks.RemoveAt(0); }
                            if(callBack != null) { callBack(); }

                            if (LstSounds.Count > 0 && !IsPlaying)
                            {
                                PlaySound(LstSounds[LstSounds.Count - 1]);
                            }
                        };
                    }

                    IsPlaying = true;
                    m_player.Reset();
                    m_player.SetDataSource(LstSounds[0]);
                    m_player.Prepare();
                    m_player.Start();
                }
            }
            catch
            {
                // A file that fails to play is dropped from the queue head, so later calls play.
                Log.Debug("PlaySound", "ERROR");
                IsPlaying = false;
                LstSounds.RemoveAt(0);
                LstCallBacks.RemoveAt(0);
            }
        }

        public static void PlaySound(AssetFileDescriptor fileDescriptor)
        {
            try
            {
                // The sound is skipped, not queued, while anything is playing.
                if (!IsPlaying)
                {
                    if (m_player2 == null)
                    {
                        m_player2 = new MediaPlayer();

                        m_player2.Completion += delegate
                        {
                            IsPlaying = false;
                            // Path sounds queued meanwhile start now.
                            if (LstSounds.Count > 0)
                            {
                                PlaySound(LstSounds[LstSounds.Count - 1]);
                            }
                        };
                    }

                    IsPlaying = true;
                    m_player2.Reset();
                    m_player2.SetDataSource(fileDescriptor.FileDescriptor, fileDescriptor.StartOffset, fileDescriptor.Length);
                    // The descriptor is closed right after SetDataSource and before Prepare; this
                    // sequence is relied on here.
                    fileDescriptor.Close();
                    m_player2.Prepare();
                    m_player2.Start();
                }
            }
            catch(Exception ex)
            {
                Log.Debug("PlaySound", "ERROR: " + ex.Message);
                IsPlaying = false;
            }
            finally
            {
                // Closed in every case, also when the sound was skipped or failed.
                fileDescriptor.Close();
            }
        }        
    }
}
