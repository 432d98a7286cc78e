using System;
using System.Linq;
using System.IO;
using Android.App;
using Android.Content;
using Android.Text;
using AndroidX.Core.Content;
using Android.Provider;
using Android.Net;
using System.Collections.Generic;
using Android.Content.PM;
using Android.Views;
using Android.Graphics;
using Android.Util;

namespace Bradavia.Core.Droid.Utils
{
    public class BradaviaUtils
    {
        /// <summary>
        /// Pins the activity to its current orientation, on tablets only. Phones keep free
        /// rotation.
        /// </summary>
        public static void LockOrientation(Activity activity)
        {
            // Do not lock the orientation if the current device is a not a tablet
            if (!BradaviaDeviceInfo.IsTablet(activity)) 
            {
                return;
            }

            Display display = activity.WindowManager.DefaultDisplay;
            SurfaceOrientation rotation = display.Rotation;
            DisplayMetrics realSize = new DisplayMetrics();
            display.GetMetrics(realSize);

            Point point = new Point();
            point.X = realSize.WidthPixels;
            point.Y = realSize.HeightPixels;

            // Comparing rotation with whether width exceeds height tells a natural-landscape
            // device from a natural-portrait one, so the matching fixed or reverse constant is
            // requested.
            if (rotation == SurfaceOrientation.Rotation0 || rotation == SurfaceOrientation.Rotation180)
            {
                if (point.X > point.Y)
                {
                    if (rotation == SurfaceOrientation.Rotation0)
                    {
                        activity.RequestedOrientation = ScreenOrientation.Landscape;
                    }
                    else
                    {
                        activity.RequestedOrientation = ScreenOrientation.ReverseLandscape;
                    }
                }
                else
                {
                    if (rotation == SurfaceOrientation.Rotation0)
                    {
                        activity.RequestedOrientation = ScreenOrientation.Portrait;
                    }
                    else
                    {
                        activity.RequestedOrientation = ScreenOrientation.ReversePortrait;
                    }
                }
            }
            else
            {
                if (point.X > point.Y)
                {
                    if (rotation == SurfaceOrientation.Rotation90)
                    {
                        activity.RequestedOrientation = ScreenOrientation.Landscape;
                    }
                    else
                    {
                        activity.RequestedOrientation = ScreenOrientation.ReverseLandscape;
                    }
                }
                else
                {
                    // On a rotated screen that now looks portrait, 90 degrees maps to reverse
                    // portrait and 270 to portrait.
                    if (rotation == SurfaceOrientation.Rotation90)
                    {
                        activity.RequestedOrientation = ScreenOrientation.ReversePortrait;
                    }
                    else
                    {
                        activity.RequestedOrientation = ScreenOrientation.Portrait;
                    }
                }
            }
        }

        /// <summary>
        /// Create an Open Gallery Intent
        /// </summary>
        /// <returns>The open gallery intent</returns>
        public static Intent CreateOpenGalleryIntent()
        {
            return new Intent(Intent.ActionPick, MediaStore.Images.Media.ExternalContentUri);
        }

        /// <summary>
        /// Create a Share Intent
        /// </summary>
        /// <param name="context">Current context</param>
        /// <param name="subject">Subject of the share intent</param>
        /// <param name="fileName">File name to share</param>
        public static Intent ShareFile(Context context, string subject, string fileName)
        {
            Intent intent = new Intent(Intent.ActionSend);
            intent.SetType("text/plain");
            
            // A null subject throws here; callers must pass "" when they have no subject.
            if (subject.Length > 0)
            {
                intent.PutExtra(Intent.ExtraSubject, subject);
            }

            // When the file is missing, the intent is returned without an attachment rather than
            // failing.
            if (File.Exists(fileName))
            {
                // String.Replace returns a new string, and the result is not assigned, so fileName
                // is used unchanged.
                fileName.Replace("/mnt/", "");
                Android.Net.Uri uri = Android.Net.Uri.Parse("file:///" + fileName);

                // From Android 7, a "content://" Uri is used (a "file://" one is refused there)
                if ((int)Android.OS.Build.VERSION.SdkInt >= 24)
                {
                    // Needs a FileProvider declared with authority "<package>.fileprovider" whose
                    // paths cover the file, or GetUriForFile throws.
                    uri = FileProvider.GetUriForFile(context, context.PackageName + ".fileprovider", new Java.IO.File(fileName));
                }

                intent.PutExtra(Intent.ExtraStream, uri);
            }

            return intent;
        }

        /// <summary>
        /// Create a Share Intent
        /// </summary>
        /// <param name="context">Current context</param>        
        /// <param name="caption">The Tiltle of the chooser</param>
        /// <param name="subject">Subject of the share intent</param>
        /// <param name="fileName">File name to share</param>
        public static Intent ShareFileChooser(Context context, string caption, string subject, string fileName)
        {
            return Intent.CreateChooser(ShareFile(context, subject, fileName), caption);
        }

        /// <summary>
        /// Prepare the email and the merge them to an Email Chooser
        /// </summary>
        /// <param name="context">Current context</param>
        /// <param name="subject">Subject of the email</param>
        /// <param name="message">Message of the email</param>
        /// <param name="emailTo">Address email</param>
        /// <param name="fileName">File name full path to attach</param>
        public static Intent SendEmail(Context context, string subject, String message, String emailTo, String fileName)
        {
            return DoSendEmail(context, subject, message, emailTo, fileName);
        }

        /// <summary>
        /// Prepare the email and the merge them to an Email Chooser
        /// </summary>
        /// <param name="context">Current context</param>
        /// <param name="subject">Subject of the email</param>
        /// <param name="message">Message to send in Html format</param>
        /// <param name="emailTo">Address email</param>
        /// <param name="fileName">File name full path to attach</param>
        public static Intent SendEmail(Context context, string subject, ISpanned message, String emailTo, String fileName)
        {
            return DoSendEmail(context, subject, message, emailTo, fileName);
        }
        
        /// <summary>
        /// Prepare the email and the merge them to an Email Chooser
        /// </summary>
        /// <param name="context">Current context</param>
        /// <param name="subject">Subject of the email</param>
        /// <param name="message">Message of the email</param>
        /// <param name="emailTo">Address email</param>
        /// <param name="fileName">File name full path to attach</param>
        private static Intent DoSendEmail(Context context, string subject, object message, String emailTo, String fileName)
        {
            Intent emailIntent = new Intent(Intent.ActionSend);
            emailIntent.SetType("message/rfc822");

            // emailTo, subject and fileName must not be null; an empty string skips that extra.
            if (emailTo.Length > 0)
            {
                emailIntent.PutExtra(Intent.ExtraEmail, new String[] { emailTo });
            }

            if (subject.Length > 0)
            {
                emailIntent.PutExtra(Intent.ExtraSubject, subject);
            }

            // Spanned text is put as a CharSequence so its formatting is kept; a plain string goes
            // in as text. Any other type adds no body.
            if (message is ISpanned)
            {
                if (((ISpanned)message).Length() > 0)
                {
                    emailIntent.PutExtra(Intent.ExtraText, (ISpanned)message);
                }
            }
            else if (message is string)
            {
                if (((string)message).Length > 0)
                {
                    emailIntent.PutExtra(Intent.ExtraText, (string)message);
                }
            }

            // The attachment also goes on the generic intent, which is used when no mail app is found.
            Android.Net.Uri attachment = null;
            if (File.Exists(fileName))
            {
                fileName.Replace("/mnt/", "");
                attachment = Android.Net.Uri.Parse("file:///" + fileName);

                // From Android 7, a "content://" Uri is used (a "file://" one is refused there)
                if ((int)Android.OS.Build.VERSION.SdkInt >= 24)
                {
                    attachment = FileProvider.GetUriForFile(context, context.PackageName + ".fileprovider", new Java.IO.File(fileName));
                }

                emailIntent.PutExtra(Intent.ExtraStream, attachment);
            }

            List<LabeledIntent> intents = new List<LabeledIntent>();
            // A mailto: SENDTO query is used only to list apps that handle e-mail, so that
            // non-mail share targets stay out of the chooser.
            Intent tempIntent = new Intent(Intent.ActionSendto);
            tempIntent.SetData(Android.Net.Uri.Parse("mailto:"));
            tempIntent.PutExtra(Intent.ExtraEmail, "");
            tempIntent.PutExtra(Intent.ExtraSubject, "");

            PackageManager packageManager = context.PackageManager;
            var resInfo = packageManager.QueryIntentActivities(tempIntent, PackageInfoFlags.MatchAll).ToList();
            foreach (ResolveInfo resolveInfo in resInfo)
            {
                string packageName = resolveInfo.ActivityInfo.PackageName;
                // Each mail app gets its own explicit SEND intent that carries the full content
                // and the attachment.
                Intent intent = new Intent();
                intent.SetComponent(new ComponentName(packageName, resolveInfo.ActivityInfo.Name));
                intent.SetAction(Intent.ActionSend);
                intent.SetType("message/rfc822");

                if (emailTo.Length > 0)
                {
                    intent.PutExtra(Intent.ExtraEmail, new String[] { emailTo });
                }

                if (subject.Length > 0)
                {
                    intent.PutExtra(Intent.ExtraSubject, subject);
                }

                if (message is ISpanned)
                {
                    if (((ISpanned)message).Length() > 0)
                    {
                        intent.PutExtra(Intent.ExtraText, (ISpanned)message);
                    }
                }
                else if (message is string)
                {
                    if (((string)message).Length > 0)
                    {
                        intent.PutExtra(Intent.ExtraText, (string)message);
                    }
                }
                
                if (attachment != null)
                {
                    intent.PutExtra(Intent.ExtraStream, attachment);
                }

                intents.Add(new LabeledIntent(intent, packageName, resolveInfo.LoadLabel(packageManager), resolveInfo.Icon));
            }

            LabeledIntent[] extraIntents = intents.ToArray();
            // When mail apps are found, they appear as labelled initial intents over an empty SEND
            // chooser target. With none, the generic message/rfc822 intent is used.
            if (extraIntents.Length != 0)
            {
                Intent chooserIntent = new Intent(Intent.ActionSend);
                Intent resultingIntent = Intent.CreateChooser(chooserIntent, "Send e-mail with");
                resultingIntent.PutExtra(Intent.ExtraInitialIntents, extraIntents);
                return resultingIntent;
            }

            return Intent.CreateChooser(emailIntent, "Send e-mail with");
        }

        /// <summary>
        /// Stops every group of a view tree from splitting touches between its children, so that
        /// two controls cannot be pressed at once
        /// </summary>
        /// <param name="view">Root of the tree; a plain view is left as it is</param>
        public static void DisableMultiTouch(View view)
        {
            ViewGroup group = view as ViewGroup;
            if (group == null)
            {
                return;
            }

            group.MotionEventSplittingEnabled = false;
            for (int i = 0; i < group.ChildCount; i++)
            {
                DisableMultiTouch(group.GetChildAt(i));
            }
        }
    }
}
