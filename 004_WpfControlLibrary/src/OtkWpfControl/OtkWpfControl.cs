/*
 * The OpenGL host control that PaintWindow lays under its ink panel. It owns an OpenTK context,
 * made on a hidden OpenTK window, and an offscreen framebuffer the size of the control, so all
 * that is drawn with the context lands in that framebuffer. On each WPF frame while m_Active is
 * set, it raises OpenGLDraw and, when the handler has redrawn, reads the framebuffer back into a
 * bitmap that OnRender draws. The picture is thus part of WPF's visual tree, and
 * RenderTargetBitmap captures it. The context is left current on the UI thread, so code such as
 * Scene.UpdateTexture can also draw outside the events. FrameworkElement's own Initialized event
 * is raised once the context exists, and Resized after the framebuffer has followed a size change.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using PixelFormat = OpenTK.Graphics.OpenGL.PixelFormat;

namespace WpfControlLibrary.OtkWpfControl
{
    public class OtkWpfControl : FrameworkElement
    {
        #region Public Types, Events and Data

        /// <summary>
        /// Passed to OpenGLDraw. The handler sets Redrawn when it has drawn, so that the picture is
        /// read back and shown.
        /// </summary>
        public class OpenGLDrawEventArgs : EventArgs
        {
            public OpenGLDrawEventArgs(TimeSpan renderingTime)
            {
                RenderingTime = renderingTime;
            }

            public bool Redrawn { get; set; }

            /// <summary>
            /// The WPF frame time (CompositionTarget.Rendering) of this draw.
            /// </summary>
            public TimeSpan RenderingTime { get; }
        }

        public event EventHandler<OpenGLDrawEventArgs>? OpenGLDraw;

        public event EventHandler? Resized;

        /// <summary>
        /// While true, each WPF frame raises OpenGLDraw and shows what was drawn.
        /// </summary>
        public bool m_Active;

        #endregion

        #region Overrides

        /// <summary>
        /// Creates the context and the framebuffer, then lets the base class raise Initialized.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            // A NativeWindow stays hidden until Visible is set; it only gives the context a device.
            m_Window = new NativeWindow();
            m_Context = new GraphicsContext(GraphicsMode.Default, m_Window.WindowInfo);
            m_Context.MakeCurrent(m_Window.WindowInfo);
            m_Context.LoadAll();

            // The framebuffer stays bound, so every draw with this context goes into it. Its
            // colour storage is made in OnRenderSizeChanged, once the size is known.
            m_Framebuffer = GL.GenFramebuffer();
            m_Renderbuffer = GL.GenRenderbuffer();
            GL.BindFramebuffer(FramebufferTarget.Framebuffer, m_Framebuffer);

            CompositionTarget.Rendering += CompositionTarget_Rendering;
            base.OnInitialized(e);
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);

            // One framebuffer pixel per device-independent unit, shown at 96 DPI.
            int width = (int)sizeInfo.NewSize.Width;
            int height = (int)sizeInfo.NewSize.Height;
            if (m_Context == null || width < 1 || height < 1)
                return;

            m_Context.MakeCurrent(m_Window!.WindowInfo);
            GL.BindRenderbuffer(RenderbufferTarget.Renderbuffer, m_Renderbuffer);
            GL.RenderbufferStorage(RenderbufferTarget.Renderbuffer, RenderbufferStorage.Rgba8, width, height);
            GL.FramebufferRenderbuffer(FramebufferTarget.Framebuffer, FramebufferAttachment.ColorAttachment0, RenderbufferTarget.Renderbuffer, m_Renderbuffer);
            m_Bitmap = new WriteableBitmap(width, height, 96, 96, PixelFormats.Bgra32, null);

            Resized?.Invoke(this, EventArgs.Empty);
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (m_Bitmap != null)
                drawingContext.DrawImage(m_Bitmap, new Rect(RenderSize));
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// WPF may raise Rendering more than once for one frame; only the first call draws.
        /// </summary>
        void CompositionTarget_Rendering(object? sender, EventArgs e)
        {
            TimeSpan time = ((RenderingEventArgs)e).RenderingTime;
            if (!m_Active || m_Bitmap == null || time == m_LastRenderingTime)
                return;
            m_LastRenderingTime = time;

            m_Context!.MakeCurrent(m_Window!.WindowInfo);
            var args = new OpenGLDrawEventArgs(time);
            OpenGLDraw?.Invoke(this, args);
            if (!args.Redrawn)
                return;

            // glReadPixels returns the bottom row first, and the bitmap's first row is its top, so
            // what GL holds at the bottom shows at the top. Scene puts the frame's first row
            // (texture coordinate 0) at the bottom, so the video shows upright.
            m_Bitmap.Lock();
            GL.ReadPixels(0, 0, m_Bitmap.PixelWidth, m_Bitmap.PixelHeight, PixelFormat.Bgra, PixelType.UnsignedByte, m_Bitmap.BackBuffer);
            m_Bitmap.AddDirtyRect(new Int32Rect(0, 0, m_Bitmap.PixelWidth, m_Bitmap.PixelHeight));
            m_Bitmap.Unlock();
        }

        #endregion

        #region Private Data

        NativeWindow? m_Window;
        GraphicsContext? m_Context;
        int m_Framebuffer, m_Renderbuffer;
        WriteableBitmap? m_Bitmap;
        TimeSpan m_LastRenderingTime;

        #endregion
    }
}
