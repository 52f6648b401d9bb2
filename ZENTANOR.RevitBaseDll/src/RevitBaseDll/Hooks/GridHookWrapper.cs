/*
 * Draws a grid preview image over a view window while the mouse moves, keeping the image anchored
 * to the cursor at the offset where it was first clicked. The first left-button-up or mouse-move
 * event only records the view handle and moves status from 0 to 1. Each later such event converts
 * the cursor to client coordinates, computes the image's top-left corner, repaints the window and
 * draws the image. Dispose releases both preview images.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Hook;

namespace ZENTANOR.RevitBaseDll.Hooks {
    public class GridHookWrapper : HookWrapperBase {
        /// <summary>
        /// Red preview drawn on every tracked move; its Width and Height cancel out of the offset
        /// arithmetic below.
        /// </summary>
        private Image PreviewImage;

        /// <summary>
        /// Only released in Dispose; no drawing path reads it.
        /// </summary>
        private Image BlackLinePreviewImage;

        /// <summary>
        /// 四个点对应0，1，2，3
        ///     1     0
        /// 
        /// 
        ///     ２     3  
        /// </summary>
        private int InsertPointIndex;

        /// <summary>
        /// 记录最开始的点击在预览图片的相对位置
        /// </summary>
        private PointF ClickedPoint;

        /// <summary>
        /// Holds the window handle captured on the first event; later events draw only while it
        /// still equals the hook's view handle.
        /// </summary>
        MouseTrackInfo mouseTrackInfo = new MouseTrackInfo();

        /// <summary>
        /// hasInited is set after every field is assigned, so the guard in OnMouseActivity lets no
        /// event through before the images exist.
        /// </summary>
        public GridHookWrapper(Image previewRed, Image previewBlack, PointF clickedPoint, int insertPointIndex, bool isArcGrid, IntPtr viewHwnd)
            : base(KeyBordHookFlags.Mouse, viewHwnd) {
            this.ClickedPoint = clickedPoint;
            this.PreviewImage = previewRed;
            this.BlackLinePreviewImage = previewBlack;
            this.InsertPointIndex = insertPointIndex;
            this.isArcGrid = isArcGrid;
            hasInited = true;
        }

        /// <summary>
        /// 弧线轴网绘制时，不能旋转方向
        /// </summary>
        private bool isArcGrid;

        protected override void OnMouseActivity(object sender, MouseActivityEventArgs e) {
            // Other mouse activity, such as button-down or wheel, is ignored entirely.
            if (e.ActivityType != MouseActivityType.LButtonUp && e.ActivityType != MouseActivityType.MouseMove) return;
            if (PreviewImage == null || BlackLinePreviewImage == null || !hasInited) { return; }
            switch (status) {
                case 0:
                    // 这里先固定是CAD视图句柄
                    mouseTrackInfo.CurrentHwnd = hook.ViewHwnd;
                    status = 1;
                    break;

                case 1:
                    var point = new Win32APIMethod.POINTAPI(e.X, e.Y);
                    IntPtr cADHwnd = hook.ViewHwnd;
                    if (mouseTrackInfo.CurrentHwnd == cADHwnd && PreviewImage != null) {
                        Win32APIMethod.ScreenToClient(cADHwnd, ref point);
                        var p = new PointF(point.X, point.Y);
                        // 这里接下来进行偏移操作
                        if (isArcGrid) {
                            // Algebraically this and every InsertPointIndex case reduce to cursor
                            // minus ClickedPoint, e.g. cursor (500,300) with ClickedPoint (40,25)
                            // gives top-left (460,275); an index outside 0 to 3 leaves p at the
                            // raw cursor.
                            p = new PointF(point.X - PreviewImage.Width + (PreviewImage.Width - ClickedPoint.X), point.Y - PreviewImage.Height + (PreviewImage.Height - ClickedPoint.Y));
                        }
                        else {
                            switch (InsertPointIndex) {
                                case 0:
                                    p = new PointF(point.X - ClickedPoint.X, point.Y - PreviewImage.Height + (PreviewImage.Height - ClickedPoint.Y));
                                    break;
                                case 1:
                                    p = new PointF(point.X - PreviewImage.Width + (PreviewImage.Width - ClickedPoint.X), point.Y - PreviewImage.Height + (PreviewImage.Height - ClickedPoint.Y));
                                    break;
                                case 2:
                                    p = new PointF(point.X - PreviewImage.Width + (PreviewImage.Width - ClickedPoint.X), point.Y - ClickedPoint.Y);
                                    break;
                                case 3:
                                    p = new PointF(point.X - ClickedPoint.X, point.Y - ClickedPoint.Y);
                                    break;
                            }
                        }

                        var graphicsObj = Graphics.FromHwnd(cADHwnd);
                        // ****************************************  很重要
                        Tracker.PauseRePaint();
                        // Repainting first erases the previous frame's preview, so only one copy
                        // of the image shows.
                        Win32APIMethod.RedrawWindow(cADHwnd);
                        graphicsObj.DrawImage(PreviewImage, p);
                        // Tracker gets a clone, so disposing PreviewImage here does not dispose
                        // the image handed to it.
                        Tracker.TrackDrawImageR((Image)PreviewImage.Clone(), p);
                        graphicsObj.Dispose();
                        // 这句很关键，不然无法实时刷新，但是会导致视图上操作卡顿
                        Tracker.StartRePaint(cADHwnd);
                    }
                    break;
            }
        }

        /// <summary>
        /// Each image is nulled after disposal, so a repeated Dispose call skips it.
        /// </summary>
        public override void Dispose() {
            base.Dispose();
            if (PreviewImage != null) {
                PreviewImage.Dispose();
                PreviewImage = null;
            }
            if (BlackLinePreviewImage != null) {
                BlackLinePreviewImage.Dispose();
                BlackLinePreviewImage = null;
            }
        }
    }
}
