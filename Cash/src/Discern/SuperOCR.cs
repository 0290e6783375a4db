using System;
using System.Drawing;
using System.IO;
using Cash.Core.Database.BLL;
using Cash.Helper;
using Cash.Model.PCModel;
using OpenCvSharp;

namespace Cash.Discern
{
    /// <summary>
    /// Super方法：image recognition of the area SuperOcrInfo.AreaInfo with its own clean-up steps (blur, threshold, reverse,
    /// dilate, erode, noise removal) before OCR; Test runs one pass for the settings screen.
    /// </summary>
    public class SuperOCR : ImageDiscern
    {
        private SuperOcrInfo info;

        public SuperOCR() : this(new DiscernBLL().QueryDiscernInfo()?.SuperOcrInfo ?? new SuperOcrInfo())
        {
        }

        private SuperOCR(SuperOcrInfo info) : base(info.AreaInfo)
        {
            this.info = info;
        }

        /// <summary>One recognition with the given settings: the amount read, cleaned.</summary>
        public string Test(SuperOcrInfo superOcrInfo)
        {
            info = superOcrInfo;
            Prepare(info.AreaInfo);
            return DataPurify(ImageToTxt(PathHelper.SuperOCRPath));
        }

        public override void CreateImage(Rectangle rect)
        {
            Prepare(rect);
            File.Copy(PathHelper.SuperOCRPath, GetPath(), true);
        }

        private void Prepare(Rectangle rect)
        {
            ImageHelper.CreateScreenImg(rect, false, PathHelper.SuperOCRImgOriginalPath, 0);
            using (Mat image = Cv2.ImRead(PathHelper.SuperOCRImgOriginalPath, ImreadModes.Grayscale))
            {
                if (info.blurSwitch) Cv2.GaussianBlur(image, image, new OpenCvSharp.Size(3, 3), 0);
                if (info.thresholdValue > 0)
                    Cv2.Threshold(image, image, info.thresholdValue, 255, ThresholdTypes.Binary);
                else
                    Cv2.Threshold(image, image, 0, 255, ThresholdTypes.Binary | ThresholdTypes.Otsu);
                if (info.reverseSwitch) Cv2.BitwiseNot(image, image);
                using (Mat kernel = Cv2.GetStructuringElement(MorphShapes.Rect, new OpenCvSharp.Size(2, 2)))
                {
                    if (info.interfereValue > 0) Cv2.MorphologyEx(image, image, MorphTypes.Open, kernel, iterations: info.interfereValue);
                    if (info.dilateValue > 0) Cv2.Dilate(image, image, kernel, iterations: info.dilateValue);
                    if (info.erodeValue > 0) Cv2.Erode(image, image, kernel, iterations: info.erodeValue);
                }
                image.SaveImage(PathHelper.SuperOCRPath);
            }
        }
    }
}
