/*
 * Builds a 200 by 50 captcha image from the word held in session under "CaptchaImageText", and
 * separately pulls a word from the word dictionary data layer. Get expects that session value to
 * have been set beforehand, and falls back to a fixed word if it is missing. The dispose pattern
 * releases nothing; it only sets a flag.
 */
using System;
using System.Web;

using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

namespace JALMETO.TEAMLINK.BUS
{
    public class CaptchaBus
    {
        /// <summary>
        /// Set once by Dispose; no other member reads it.
        /// </summary>
        private bool disposed;
        public CaptchaBus()
        {
            disposed = false;
        }
        ~CaptchaBus()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        private void Dispose(bool disposing)
        {
            try
            {
                if (!disposed)
                {
                    if (disposing)
                    {
                    }
                }
                disposed = true;
            }
            finally
            {
            }
        }
        public CaptchaImage Get()
        {
            string randomWord;
            // The session word is the text shown in the image, so it must match what the user's
            // answer is later compared with.
            if (HttpContext.Current.Session["CaptchaImageText"] != null)
            {
                randomWord = Convert.ToString(HttpContext.Current.Session["CaptchaImageText"]); // use the generated session var.
            }
            else
            {
                randomWord = "Ridge"; // should only reach here in case session var is used before generation (shouldn't happen)
                // The fallback is written back to session so the image and any later comparison
                // use the same text.
                HttpContext.Current.Session["CaptchaImageText"] = randomWord;
            }

            // The image is always 200 wide and 50 high, whatever the word's length.
            CaptchaImage ci = new CaptchaImage(randomWord, 200, 50);
            return ci;
        }
        public string SelectWord()
        {
            WordDictionaryDAM damWord = new WordDictionaryDAM();
            // The data access object serves exactly one read and is disposed straight after, so
            // SelectWord holds nothing between calls.
            string word = damWord.Get();
            damWord.Dispose();
            damWord = null;
            return word;
        }
    }
}
