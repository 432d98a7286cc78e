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
        static readonly List<string> LstSounds2 = new List<string>() {};

        public static void PlaySound(string fileAudio, EventHandler_SoundComplete completeCallBack = null)
        {
            try
            {
                if (LstSounds2.Count > 0 && LstSounds2[LstSounds2.Count - 1] == fileAudio)
                {
                    Log.Debug("PlaySound", "Double sound");
                }

                // Duplicate suppression only compares with the last queued entry, so A,B,A is kept
                // but A,A becomes a single A.
                if (LstSounds2.Count == 0 || LstSounds2[LstSounds2.Count - 1] != fileAudio)
                {
                    LstSounds2.Add(fileAudio);    
                }

                // When playback is already running, the new entry just waits in the queue and the
                // completion handler starts it.
                if (LstSounds2.Count > 0 && !IsPlaying)
                {
                    if (m_player == null)
                    {
                        m_player = new MediaPlayer();

                        // The handler is attached only once, when the player is created, so it
                        // captures the callback from that first call; callbacks passed later are
                        // never used.
                        m_player.Completion += delegate
                        {
                            IsPlaying = false;
                            if(completeCallBack != null) { completeCallBack(); }
                            // Drops the sound that just finished, then starts the next head, if
                            // any, on the same player.
                            if(LstSounds2.Count > 0) { LstSounds2.RemoveAt(0); }

                            if (LstSounds2.Count > 0)
                            {
                                IsPlaying = true;
                                m_player.Reset();
                                m_player.SetDataSource(LstSounds2[0]);
                                m_player.Prepare();
                                m_player.Start();
                            }
                        };
                    }

                    IsPlaying = true;
                    m_player.Reset();
                    m_player.SetDataSource(LstSounds2[0]);
                    m_player.Prepare();
                    m_player.Start();
                }
            }
            catch
            {
                // A failed Prepare or Start leaves IsPlaying true and the entry at the queue head,
                // so later calls only add to the queue.
                Log.Debug("PlaySound", "ERROR");
            }
        }

        public static void PlaySound(AssetFileDescriptor fileDescriptor)
        {
            try
            {
                // The sound is skipped, not queued, while anything is playing, and the descriptor
                // is left open in that case.
                if (!IsPlaying)
                {
                    if (m_player2 == null)
                    {
                        m_player2 = new MediaPlayer();

                        m_player2.Completion += delegate
                        {
                            IsPlaying = false;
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
            }
        }        
    }
}
