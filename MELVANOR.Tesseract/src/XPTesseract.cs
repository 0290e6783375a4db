/*
 * Runs Tesseract OCR with English trained data on an image file and returns the recognized text.
 * GetText uses the engine's default page segmentation, while GetText2 treats the image as one
 * character limited to digits and periods. Each call builds and disposes its own engine, image and
 * page, so calls share no state.
 */
using System;
using Tesseract;
namespace MELVANOR.Tesseract
{
    public class XPTesseract
    {
        public static string GetText(string tesspath, string imagePath)
        {
            // Stays empty if loading or recognition throws, because the catch returns it
            // unchanged.
            string text = string.Empty;
            try
            {
                // tesspath must point at a folder holding English trained data; every call reloads
                // the engine.
                using (var engine = new TesseractEngine(tesspath, "eng", EngineMode.Default))
                {
                    using (var img = Pix.LoadFromFile(imagePath))
                    {
                        using (var page = engine.Process(img))
                        {
                            text = page.GetText();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //continue

            }
            return text;
        }

        public static string GetText2(string tesspath, string imagePath)
        {
            string text = string.Empty;
            try
            {
                using (var engine = new TesseractEngine(tesspath, "eng", EngineMode.Default))
                {
                    // Set before Process, which reads this default for the page.
                    engine.DefaultPageSegMode = PageSegMode.SingleChar;
                    // The whitelist means recognition can only yield digits or a period.
                    engine.SetVariable("tessedit_char_whitelist", "0123456789.");  // If digit only
                    using (var img = Pix.LoadFromFile(imagePath))
                    {
                        using (var page = engine.Process(img))
                        {
                            text = page.GetText();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //continue

            }
            return text;
        }
    }
}
