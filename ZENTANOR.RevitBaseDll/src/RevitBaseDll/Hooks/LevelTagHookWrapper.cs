/*
 * Shows a live level-tag preview on a view window through a mouse hook. A caller-supplied delegate
 * renders the tag image, and this class paints that image plus guide lines with GDI+ and records
 * each shape with the inherited Tracker. OnMouseActivity is a state machine on status: -1 follows
 * the cursor, 0 captures point A, 1 tracks B, 2 tracks C and 3 tracks D. SetAPointGeted starts the
 * capture, SetBPointGeted and SetCPointGeted set the markers that let states 1 and 2 advance, and
 * the delegate's type code decides whether state 2 is visited. UnderLine and RefenceLine expose
 * the measured lengths in millimetres.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll.Geometry;
using ZENTANOR.DotNetDll.Hook;
using static ZENTANOR.DotNetDll.Win32APIMethod;
using Win32APIMethod = ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Drawing;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.Attributes;

namespace ZENTANOR.RevitBaseDll.Hooks
{
    /// <summary>
    /// status, hasInited, hook and Tracker are not declared in this class and come from
    /// HookWrapperBase; hook.ViewHwnd is compared with mouseTrackInfo.CurrentHwnd, so drawing
    /// happens only in the window that tracking is tied to.
    /// </summary>
    public class LevelTagHookWrapper:HookWrapperBase
    {
        /// <summary>
        /// Implementations return the tag image for a quadrant and a type code through intXType: 4
        /// and 6 enable the underline step, and 5 and 6 enable the reference line. A returned
        /// image's Tag must be a GraphicsDrawTracked whose own Tag is an int, because
        /// GetLevelTagDrawImageInsertPoint and state 3 both cast it.
        /// </summary>
        public delegate Image CreatePreviewImageHandler(RelationOptions options,out int intXType);
        /// <summary>
        /// Holds the client-space coordinates of points A to D, the PA/PB/PC markers set by the
        /// Set…Geted methods, and the window handle that tracking is tied to.
        /// </summary>
        private MouseTrackInfoEx mouseTrackInfo;
        /// <summary>
        /// When this is null, state -1 draws nothing and later states draw only lines; in state 1
        /// the type code then stays -1, so the state never advances past 1.
        /// </summary>
        private CreatePreviewImageHandler preview;

        /// <summary>
        /// Created in the constructor and released in Dispose.
        /// </summary>
        Font font;

        /// <summary>
        /// The base is set up for mouse hooking on viewHandle, and the tracking handle starts out
        /// as that same window.
        /// </summary>
        public LevelTagHookWrapper(CreatePreviewImageHandler preview,IntPtr viewHandle)
            : base(KeyBordHookFlags.Mouse, viewHandle)
        {
            font = new Font("宋体", 9.0f);

            this.preview = preview;
            // -1 makes mouse movement show the floating tag preview until SetAPointGeted switches
            // to state 0.
            status = -1;
            this.mouseTrackInfo = new MouseTrackInfoEx();
            this.mouseTrackInfo.CurrentHwnd = viewHandle;
            // OnMouseActivity ignores every event until this flag is set.
            hasInited = true;
        }

        /// <summary>
        /// Paints the wheel delta as red text at the cursor after converting the hook's screen
        /// coordinates to client coordinates of the view; nothing is drawn when the tracked window
        /// differs from the hook's view.
        /// </summary>
        protected virtual void OnMouseWheel(object sender, MouseEventArgs e)
        {
            if (mouseTrackInfo == null)
            {
                return;
            }

            POINTAPI mousePT = new POINTAPI(e.X, e.Y);

            IntPtr viewHwnd = this.hook.ViewHwnd;
            if (mouseTrackInfo.CurrentHwnd == viewHwnd)
            {
                Graphics g = Graphics.FromHwnd(viewHwnd);
                Pen pen = Pens.Red;

                Win32APIMethod.Win32APIMethod.ScreenToClient(viewHwnd, ref mousePT);
                g.DrawString(e.Delta.ToString(), new Font("宋体", 9.0f), Brushes.Red, mousePT.X, mousePT.Y);

                g.Dispose();
            }
        }
        /// <summary>
        /// Length in millimetres from A to the end of the horizontal guide, updated in states 2 and
        /// 3; it keeps its last value whenever the guide is not drawn.
        /// </summary>
        public double UnderLine { get; private set; }
        /// <summary>
        /// Length in millimetres from A to the end of the vertical guide, updated only in state 3
        /// when the type code is 5 or 6.
        /// </summary>
        public double RefenceLine { get; private set; }

        /// <summary>
        /// PA only needs to be non-null because state 1 merely tests it; status 0 makes the next
        /// left-button-up or mouse-move event store the cursor as point A.
        /// </summary>
        public void SetAPointGeted()
        {
            mouseTrackInfo.PA = new object();
            status = 0;
            RaiseMouseEvent();
        }
        /// <summary>
        /// Does not change status; state 1 checks PB on each event and only then moves on,
        /// according to the delegate's type code.
        /// </summary>
        public void SetBPointGeted()
        {
            mouseTrackInfo.PB = new object();
            RaiseMouseEvent();
        }
        /// <summary>
        /// Lets state 2 move to state 3 on its next handled event; in other states the marker has
        /// no effect.
        /// </summary>
        public void SetCPointGeted()
        {
            mouseTrackInfo.PC = new object();
            RaiseMouseEvent();
        }
        /// <summary>
        /// Each handled event rebuilds a whole preview frame: read the cursor, redraw the view,
        /// pause the tracker, draw the image and lines directly, record them with the tracker, and
        /// restart repainting.
        /// </summary>
        protected override void OnMouseActivity(object sender, MouseActivityEventArgs e)
        {
            // Only left-button-up and mouse-move events drive the preview; button-down, wheel and
            // any other activity are dropped.
            if (e.ActivityType != MouseActivityType.LButtonUp && e.ActivityType != MouseActivityType.MouseMove)
            {
                return;
            }
            if(!hasInited)
            {
                return;
            }
            if (this.mouseTrackInfo == null)
            {
                return;
            }

            // Values of status outside -1 to 3 match no case, so the event does nothing.
            switch ((int)status)
            {
                case -1:
                    {
                        POINTAPI mousePT = new POINTAPI(e.X, e.Y);

                        IntPtr viewHwnd = this.hook.ViewHwnd;
                        // An unset handle adopts the hook's view, so the comparison just below
                        // passes.
                        if (mouseTrackInfo.CurrentHwnd == IntPtr.Zero)
                        {
                            mouseTrackInfo.CurrentHwnd = viewHwnd;
                        }
                        if (mouseTrackInfo.CurrentHwnd == viewHwnd)
                        {
                            Win32APIMethod.Win32APIMethod.ScreenToClient(viewHwnd, ref mousePT);

                            if (preview != null)
                            {
                                // A fresh Graphics is made for every event and disposed in
                                // finally, even if the delegate throws.
                                Graphics g = Graphics.FromHwnd(viewHwnd);
                                try
                                {
                                    Pen pen = Pens.Green;

                                    int intXType = 0;
                                    // Before point A exists, the preview always asks for the
                                    // RightDown quadrant, so the cursor acts as the image's
                                    // anchor.
                                    Image levelTagImg = preview(RelationOptions.RightDown, out intXType);

                                    if (levelTagImg != null)
                                    {
                                        // Frame pattern used by every state: PauseRePaint, draw
                                        // directly with g while recording the same shape on
                                        // Tracker, then StartRePaint on the view.
                                        this.Tracker.PauseRePaint();
                                        Win32APIMethod.Win32APIMethod.RedrawWindow(viewHwnd);
                                        PointF mouseInsetPoint = new PointF(mousePT.X , mousePT.Y );
                                        // With RightDown and chnageX true, the image moves left by
                                        // half the Tag value and up by its height less one; for
                                        // example, cursor (200,150), height 31 and Tag 20 give
                                        // (190,120).
                                        mouseInsetPoint = GetLevelTagDrawImageInsertPoint(levelTagImg, RelationOptions.RightDown, mouseInsetPoint, true);
                                        g.DrawImage(levelTagImg, mouseInsetPoint);
                                        this.Tracker.TrackDrawImageR(levelTagImg, mouseInsetPoint);
                                        this.Tracker.StartRePaint(viewHwnd);
                                    }
                                }
                                finally
                                {
                                    if (g != null)
                                    {
                                        g.Dispose();
                                    }
                                }
                            }

                        }
                    }

                    break;
                case 0:
                    {
                        POINTAPI mousePT = new POINTAPI(e.X, e.Y);

                        IntPtr viewHwnd = this.hook.ViewHwnd;
                        if (mouseTrackInfo.CurrentHwnd == IntPtr.Zero)
                        {
                            mouseTrackInfo.CurrentHwnd = viewHwnd;
                        }
                        if (mouseTrackInfo.CurrentHwnd == viewHwnd)
                        {
                            Win32APIMethod.Win32APIMethod.ScreenToClient(viewHwnd, ref mousePT);

                            // A is stored in client coordinates, the same space in which every
                            // line and image below is drawn.
                            this.mouseTrackInfo.AX = mousePT.X;
                            this.mouseTrackInfo.AY = mousePT.Y;

                            // The state moves on only when the handle matched; otherwise it stays
                            // 0 and the next event tries again.
                            status = 1;
                        }
                    }
                    break;
                case 1:
                    {
                        // Events in this state are ignored until SetAPointGeted has set PA.
                        if (mouseTrackInfo.PA == null)
                        {
                            return;
                        }
                        POINTAPI mousePT = new POINTAPI(e.X, e.Y);
                        IntPtr viewHwnd = this.hook.ViewHwnd;

                        // The code stays -1 when the handle does not match or preview is null, so
                        // the switch below reaches default and the state does not advance.
                        int levelTagIntXType = -1;
                        if (mouseTrackInfo.CurrentHwnd == viewHwnd)
                        {
                            Graphics g = Graphics.FromHwnd(viewHwnd);
                            Pen pen = Pens.Green;

                            Win32APIMethod.Win32APIMethod.ScreenToClient(viewHwnd, ref mousePT);
                            // B follows the cursor, so the tag's orientation keeps tracking the
                            // mouse until SetBPointGeted is called.
                            mouseTrackInfo.BX = mousePT.X;
                            mouseTrackInfo.BY = mousePT.Y;
                            Win32APIMethod.Win32APIMethod.RedrawWindow(viewHwnd);


                            this.Tracker.PauseRePaint();

                            TwoPointRelation levelTagRelation;
                            // The quadrant of B relative to A chooses the orientation passed to
                            // the delegate and to the insert-point calculation.
                            levelTagRelation = new TwoPointRelation(this.mouseTrackInfo.APoint, this.mouseTrackInfo.BPoint);

                            bool trackImage = false;
                            if (preview != null)
                            {
                                Image levelTagImg = preview(levelTagRelation.RelationGraphics, out levelTagIntXType);

                                if (levelTagImg != null)
                                {
                                    // From this state on, the tag is anchored at A rather than at
                                    // the cursor.
                                    PointF levelTagInser = mouseTrackInfo.APoint;
                                    levelTagInser = GetLevelTagDrawImageInsertPoint(levelTagImg, levelTagRelation.RelationGraphics, levelTagInser, true);
                                    g.DrawImage(levelTagImg, levelTagInser);
                                    this.Tracker.TrackDrawImageR(levelTagImg, levelTagInser);
                                    trackImage = true;
                                }
                            }
                            

                            // The A-B leader line is always drawn; it is recorded with the R call
                            // only when no image was recorded before it in this frame, the same
                            // rule every later line follows.
                            g.DrawLine(pen, this.mouseTrackInfo.AX, this.mouseTrackInfo.AY, this.mouseTrackInfo.BX, this.mouseTrackInfo.BY);
                            if (trackImage)
                            {
                                this.Tracker.TrackDrawLine(pen, this.mouseTrackInfo.AX, this.mouseTrackInfo.AY, this.mouseTrackInfo.BX, this.mouseTrackInfo.BY);
                            }
                            else
                            {
                                this.Tracker.TrackDrawLineR(pen, this.mouseTrackInfo.AX, this.mouseTrackInfo.AY, this.mouseTrackInfo.BX, this.mouseTrackInfo.BY);
                            }

                            g.Dispose();
                            this.Tracker.StartRePaint(viewHwnd);
                        }
                        // PB is checked after drawing, so the event that first sees PB still
                        // paints its frame before the transition.
                        if (mouseTrackInfo.PB != null)
                        {
                            // Type 4 or 6 goes to state 2 for the underline, 5 skips straight to
                            // state 3, and any other code, including -1, returns and keeps state
                            // 1.
                            switch (levelTagIntXType)
                            {
                                case 4:
                                case 6:
                                    status = 2;
                                    break;
                                case 5:
                                    status = 3;
                                    break;
                                default:
                                    return;
                            }
                        }
                    }
                    break;
                case 2:
                    {
                        if (this.mouseTrackInfo.PB == null)
                        {
                            return;
                        }

                        POINTAPI mousePT = new POINTAPI(e.X, e.Y);

                        IntPtr viewHwnd = hook.ViewHwnd;
                        if (mouseTrackInfo.CurrentHwnd == viewHwnd)
                        {
                            Graphics g = Graphics.FromHwnd(viewHwnd);
                            Pen pen = Pens.Red;

                            Win32APIMethod.Win32APIMethod.ScreenToClient(viewHwnd, ref mousePT);
                            // C follows the cursor, and only its horizontal relation to A is used
                            // below.
                            this.mouseTrackInfo.CX = mousePT.X;
                            this.mouseTrackInfo.CY = mousePT.Y;

                            Win32APIMethod.Win32APIMethod.RedrawWindow(viewHwnd);


                            this.Tracker.PauseRePaint();

                            TwoPointRelation levelTagRelation;
                            levelTagRelation = new TwoPointRelation(this.mouseTrackInfo.APoint, this.mouseTrackInfo.BPoint);
                            

                            // intXType stays 0 when preview is null, which skips the underline.
                            bool trackImg = false;
                            int intXType = 0;
                            if (preview != null)
                            {                                
                                Image levelTagImg = preview(levelTagRelation.RelationGraphics, out intXType);

                                if (levelTagImg != null)
                                {
                                    PointF levelTagInsert = mouseTrackInfo.APoint;
                                    levelTagInsert = GetLevelTagDrawImageInsertPoint(levelTagImg, levelTagRelation.RelationGraphics, levelTagInsert, true);
                                    g.DrawImage(levelTagImg, levelTagInsert);
                                    
                                    this.Tracker.TrackDrawImageR(levelTagImg,levelTagInsert);

                                    trackImg = true;
                                }
                            }

                            // The delegate runs again on every event, so this type code is re-read
                            // rather than carried over from state 1.
                            if (intXType == 4 || intXType == 6)
                            {
                                HTwoPointRelation levelTagXTypeListRelation = new HTwoPointRelation(mouseTrackInfo.APoint, mouseTrackInfo.CPoint);
                                // The underline is drawn only when C lies a nonzero horizontal
                                // distance from A and IsSameDirectionH reports that the A-C
                                // relation does not match the A-B quadrant.
                                if (levelTagXTypeListRelation.HDistance != 0 && !RelationOptionDirection.IsSameDirectionH(levelTagRelation.RelationGraphics, levelTagXTypeListRelation.RelationGraphics))
                                {
                                    // Pixel distance divided by horizontal DPI gives inches, and
                                    // times 25.4 gives millimetres; for example, 192 px at 96 DPI
                                    // is 2 in, or 50.8 mm.
                                    UnderLine =ZENTANOR.DotNetDll.Geometry.Geometry2d.Dist(this.mouseTrackInfo.AX, this.mouseTrackInfo.AY, levelTagXTypeListRelation.HOther.X, levelTagXTypeListRelation.HOther.Y) /g.DpiX * 25.4;
                                    g.DrawLine(pen, this.mouseTrackInfo.AX, this.mouseTrackInfo.AY, levelTagXTypeListRelation.HOther.X, levelTagXTypeListRelation.HOther.Y);

                                    if (trackImg)
                                    {
                                        this.Tracker.TrackDrawLine(pen, this.mouseTrackInfo.AX, this.mouseTrackInfo.AY, levelTagXTypeListRelation.HOther.X, levelTagXTypeListRelation.HOther.Y);
                                    }
                                    else
                                    {
                                        this.Tracker.TrackDrawLineR(pen, this.mouseTrackInfo.AX, this.mouseTrackInfo.AY, levelTagXTypeListRelation.HOther.X, levelTagXTypeListRelation.HOther.Y);
                                    }
                                }

                            }

                            g.Dispose();
                            this.Tracker.StartRePaint(viewHwnd);
                        }

                        // Only SetCPointGeted moves on to state 3, and the marker is checked after
                        // the frame is drawn.
                        if (mouseTrackInfo.PC != null)
                        {
                            status = 3;
                        }
                    }
                    break;
                // Nothing in this class leaves state 3, so D keeps following the cursor and every
                // event redraws the tag, the underline and the reference line.
                case 3:
                    {

                        POINTAPI mousePT = new POINTAPI(e.X, e.Y);

                        IntPtr viewHwnd = hook.ViewHwnd;
                        if (mouseTrackInfo.CurrentHwnd == viewHwnd)
                        {
                            Graphics g = Graphics.FromHwnd(viewHwnd);
                            Pen pen = Pens.Red;

                            Win32APIMethod.Win32APIMethod.ScreenToClient(viewHwnd, ref mousePT);
                            // D follows the cursor and drives the vertical reference line.
                            this.mouseTrackInfo.DX = mousePT.X;
                            this.mouseTrackInfo.DY = mousePT.Y;

                            Win32APIMethod.Win32APIMethod.RedrawWindow(viewHwnd);


                            this.Tracker.PauseRePaint();

                            TwoPointRelation levelTagRelation;
                            levelTagRelation = new TwoPointRelation(this.mouseTrackInfo.APoint, this.mouseTrackInfo.BPoint);


                            bool trackImg = false;
                            int intXType = 0;
                            // Both values stay 0 when no image is drawn, which later skips the
                            // extension line.
                            int levelTagImgWidth = 0;
                            int levelTagImgRXTDx = 0;
                            if (preview != null)
                            {
                                Image levelTagImg = preview(levelTagRelation.RelationGraphics, out intXType);
                                if (levelTagImg != null)
                                {
                                    levelTagImgWidth = levelTagImg.Width;
                                    // This is the same int that GetLevelTagDrawImageInsertPoint
                                    // halves; here it is kept at full value for the extension
                                    // length.
                                    levelTagImgRXTDx = (int)((GraphicsDrawTracked)levelTagImg.Tag).Tag;
                                    PointF levelTagInsert = mouseTrackInfo.APoint;
                                    levelTagInsert = GetLevelTagDrawImageInsertPoint(levelTagImg, levelTagRelation.RelationGraphics, levelTagInsert, true);
                                    g.DrawImage(levelTagImg, levelTagInsert);


                                    this.Tracker.TrackDrawImageR(levelTagImg, levelTagInsert);                                    
                                    

                                    trackImg = true;
                                }
                            }


                            // Repeats the state 2 underline using the last captured C, so the
                            // underline is redrawn in every frame of this state.
                            if (intXType == 4 || intXType == 6)
                            {
                                HTwoPointRelation levelTagXTypeListRelation = new HTwoPointRelation(mouseTrackInfo.APoint, mouseTrackInfo.CPoint);
                                if (levelTagXTypeListRelation.HDistance != 0 && !RelationOptionDirection.IsSameDirectionH(levelTagRelation.RelationGraphics, levelTagXTypeListRelation.RelationGraphics))
                                {
                                    UnderLine = ZENTANOR.DotNetDll.Geometry.Geometry2d.Dist(this.mouseTrackInfo.AX, this.mouseTrackInfo.AY, levelTagXTypeListRelation.HOther.X, levelTagXTypeListRelation.HOther.Y) / g.DpiX * 25.4;
                                    g.DrawLine(pen, this.mouseTrackInfo.AX, this.mouseTrackInfo.AY, levelTagXTypeListRelation.HOther.X, levelTagXTypeListRelation.HOther.Y);

                                    if (trackImg)
                                    {
                                        this.Tracker.TrackDrawLine(pen, this.mouseTrackInfo.AX, this.mouseTrackInfo.AY, levelTagXTypeListRelation.HOther.X, levelTagXTypeListRelation.HOther.Y);
                                    }
                                    else
                                    {
                                        this.Tracker.TrackDrawLineR(pen, this.mouseTrackInfo.AX, this.mouseTrackInfo.AY, levelTagXTypeListRelation.HOther.X, levelTagXTypeListRelation.HOther.Y);
                                    }

                                    trackImg = true;
                                }


                            }

                            // Type 5 or 6 adds the vertical reference line from A toward D.
                            if (intXType == 5 || intXType==6)
                            {
                                VTwoPointRelation levelTagRefenceTypeListRelation = new VTwoPointRelation(mouseTrackInfo.APoint, mouseTrackInfo.DPoint);
                                // Unlike the underline test, this one requires that
                                // IsSameDirectionV reports the A-D relation matching the A-B
                                // quadrant.
                                if (levelTagRefenceTypeListRelation.VDistance != 0 && RelationOptionDirection.IsSameDirectionV(levelTagRelation.RelationGraphics, levelTagRefenceTypeListRelation.RelationGraphics))
                                {
                                    // Uses the same pixel-to-millimetre conversion as UnderLine,
                                    // still dividing by DpiX.
                                    RefenceLine = ZENTANOR.DotNetDll.Geometry.Geometry2d.Dist(this.mouseTrackInfo.AX, this.mouseTrackInfo.AY, levelTagRefenceTypeListRelation.VOther.X, levelTagRefenceTypeListRelation.VOther.Y) / g.DpiX * 25.4;
                                    g.DrawLine(pen, this.mouseTrackInfo.AX, this.mouseTrackInfo.AY, levelTagRefenceTypeListRelation.VOther.X, levelTagRefenceTypeListRelation.VOther.Y);

                                    if (trackImg)
                                    {
                                        this.Tracker.TrackDrawLine(pen, this.mouseTrackInfo.AX, this.mouseTrackInfo.AY, levelTagRefenceTypeListRelation.VOther.X, levelTagRefenceTypeListRelation.VOther.Y);
                                    }
                                    else
                                    {
                                        this.Tracker.TrackDrawLineR(pen, this.mouseTrackInfo.AX, this.mouseTrackInfo.AY, levelTagRefenceTypeListRelation.VOther.X, levelTagRefenceTypeListRelation.VOther.Y);
                                    }

                                    trackImg = true;
                                    // Adds a horizontal line at the end of the reference line, as
                                    // long as the image width less half the Tag value.
                                    if (levelTagImgWidth > 0 && levelTagImgRXTDx > 0)
                                    {
                                        PointF opositePoint;
                                        // For left quadrants the line runs left, otherwise right;
                                        // for example, width 80 and Tag 21 give 80 - 10 = 70 px,
                                        // since 21/2 is integer division.
                                        if ((levelTagRelation.RelationGraphics == RelationOptions.LeftDown) || (levelTagRelation.RelationGraphics == RelationOptions.LeftUp))
                                        {
                                            opositePoint = new PointF(levelTagRefenceTypeListRelation.VOther.X - (levelTagImgWidth-levelTagImgRXTDx/2), levelTagRefenceTypeListRelation.VOther.Y);
                                        }
                                        else
                                        {
                                            opositePoint = new PointF(levelTagRefenceTypeListRelation.VOther.X + (levelTagImgWidth - levelTagImgRXTDx / 2), levelTagRefenceTypeListRelation.VOther.Y);
                                        }
                                        g.DrawLine(pen, levelTagRefenceTypeListRelation.VOther.X, levelTagRefenceTypeListRelation.VOther.Y,
                                            opositePoint.X, opositePoint.Y);

                                        if (trackImg)
                                        {
                                            this.Tracker.TrackDrawLine(pen, levelTagRefenceTypeListRelation.VOther.X, levelTagRefenceTypeListRelation.VOther.Y, 
                                                opositePoint.X, opositePoint.Y);
                                        }
                                        else
                                        {
                                            this.Tracker.TrackDrawLineR(pen, levelTagRefenceTypeListRelation.VOther.X, levelTagRefenceTypeListRelation.VOther.Y, 
                                                opositePoint.X, opositePoint.Y);
                                        }
                                        trackImg = true;
                                    }
                                }
                            }
                            
                            g.Dispose();
                            this.Tracker.StartRePaint(viewHwnd);
                        }
                    }
                    break;
            }

        }

        /// <summary>
        /// Returns the top-left point for Graphics.DrawImage so that the image sits in the quadrant
        /// named by options relative to insert. PointF is a struct, so only the returned copy
        /// changes. The Tag cast throws if the image's Tag is not a GraphicsDrawTracked holding an
        /// int. Every caller in this class passes chnageX as true.
        /// </summary>
        public PointF GetLevelTagDrawImageInsertPoint(Image image, RelationOptions options,PointF insert,bool chnageX)
        {
            float drawImageWidth = image.Width;
            // Height less one puts the image's bottom row, not the row below it, on insert.Y.
            float drawImageHeight = image.Height - 1;
            // Integer division happens after the cast, so a Tag of 21 gives a shift of 10.
            int tagImageRTXDx =(int)((GraphicsDrawTracked)image.Tag).Tag / 2;

            switch (options)
            {
                // For LeftUp the image ends left of the point with its bottom row on it, and with
                // chnageX its right edge overlaps by half the Tag; for example, insert (100,100),
                // width 80, height 31 and Tag 20 give (30,70).
                case RelationOptions.LeftUp:
                    {
                        if (chnageX)
                        {
                            insert.X = insert.X - drawImageWidth+tagImageRTXDx;
                        }
                        else
                        {
                            insert.X = insert.X - drawImageWidth;
                        }
                        insert.Y = insert.Y - drawImageHeight;
                        break;
                    }
                // RightUp moves X exactly as LeftUp does but keeps Y, so the image's top edge
                // stays on the point.
                case RelationOptions.RightUp:
                    {
                        if (chnageX)
                        {
                            insert.X = insert.X - drawImageWidth + tagImageRTXDx;
                        }
                        else
                        {
                            insert.X = insert.X - drawImageWidth;
                        }
                        break;
                    }
                // LeftDown keeps Y and moves X only when chnageX is true, starting the image half
                // the Tag left of the point.
                case RelationOptions.LeftDown:
                    {
                        if (chnageX)
                        {
                            insert.X = insert.X - tagImageRTXDx;
                        }
                        break;
                    }
                // RightDown moves X like LeftDown and lifts the image so its bottom row sits on
                // the point; for example, (100,100) becomes (90,70) for height 31 and Tag 20.
                case RelationOptions.RightDown:
                    {
                        if (chnageX)
                        {
                            insert.X = insert.X - tagImageRTXDx;
                        }
                        else
                        {
                            insert.X = insert.X;
                        }
                        insert.Y = insert.Y - drawImageHeight;
                        break;
                    }
            }

            // Any other RelationOptions value returns insert unchanged.
            return insert;
        }

        public override void Dispose()
        {
            if (this.hook != null)
            {
                // A new delegate for the same method and target compares equal to the subscribed
                // one, so this removes an existing subscription.
                this.hook.MouseWheel -= new MouseEventHandler(this.OnMouseWheel);
            }

            base.Dispose();

            // Nulling the font makes a repeated Dispose skip it.
            if (this.font != null)
            {
                this.font.Dispose();
                this.font = null;
            }
        }
    }
}
