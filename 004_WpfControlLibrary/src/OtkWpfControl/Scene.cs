/*
 * Draws video frames held as three separate one-byte-per-sample planes: a full-size brightness
 * plane and two half-size colour planes. Each plane is uploaded into its own texture, and a
 * fragment program combines them into RGB on a screen-filling quad. Initialize must run first,
 * with a current OpenGL context, to build the program, create the three textures at their largest
 * size and tie each sampler to a texture unit. Resize sets a pixel-measured orthographic
 * projection and stores the size that UpdateTexture uses for the quad, so it must run before the
 * first frame is drawn.
 */
using System;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using PixelFormat = OpenTK.Graphics.OpenGL.PixelFormat;
using System.Drawing;

namespace WpfControlLibrary.OtkWpfControl
{
    public class Scene
    {
        #region Construction
        #endregion

        #region Public Methods

        // Initialize the scene.
        public void Initialize(int Width, int Height)
        {
            // There is only a fragment stage, so vertex positions and gl_TexCoord[0] come from the
            // fixed-function pipeline, fed by GL.TexCoord2 and GL.Vertex2. Each plane is read from
            // the red channel of a Luminance texture. GLSL fills a mat3 column by column, so after
            // the offsets R = 1.164Y + 1.792V, G = 1.164Y - 0.213U - 0.534V and B = 1.164Y +
            // 2.114U. For example, samples Y = U = V = 0.5 give yuv (0.437, 0, 0) and a grey of
            // about 0.509 in every channel.
            string fragmentGLCode =
                "\r\n" +
                "#version 110\r\n" + // 110 == OpenGL2.0
                "const mat3 YUV2RGB = mat3(\r\n    1.1640,  1.1640,  1.1640,\r\n    0.0000, -0.2130,  2.1140,\r\n    1.7920, -0.5340,  0.0000\r\n);\r\n" +
                "uniform sampler2D ySampler;\r\n" +
                "uniform sampler2D uSampler;\r\n" +
                "uniform sampler2D vSampler;\r\n" +
                "void main()\r\n" +
                "{\r\n" +
                "    vec3 yuv;\r\n" +
                "    vec3 rgb;\r\n" +
                "\r\n" +
                "    vec2 coord = gl_TexCoord[0].st;\r\n" +
                "\r\n" +
                "    yuv.x = texture2D(ySampler, coord).r - 0.063;\r\n" +
                "    yuv.y = texture2D(uSampler, coord).r - 0.5;\r\n" +
                "    yuv.z = texture2D(vSampler, coord).r - 0.5;\r\n" +
                "\r\n" +
                "    rgb = YUV2RGB * yuv;\r\n" +
                "\r\n" +
                "    gl_FragColor = vec4(rgb, 1.0);\r\n" +
                "}\r\n";

            // Create our pixel shader.
            int fs = GL.CreateShader(ShaderType.FragmentShader);

            // Compile the pixel shader source.
            GL.ShaderSource(fs, fragmentGLCode);
            GL.CompileShader(fs);

            // Create our final shader program.
            shaderProgram = GL.CreateProgram();

            // Attach our shaders to the program.
            GL.AttachShader(shaderProgram, fs);

            // Link the program and delete our shaders as they are no longer needed.
            GL.LinkProgram(shaderProgram);
            // The linked program keeps the compiled code, so the separate shader object is not
            // needed after linking.
            GL.DeleteShader(fs);

            // Set some basic parameters.
            GL.Enable(EnableCap.Texture2D);
            GL.Enable(EnableCap.VertexArray);
            GL.Hint(HintTarget.PerspectiveCorrectionHint, HintMode.Nicest);
            // Plane rows are packed without padding, so a width that is no multiple of 4 (such as
            // a colour plane 683 wide) is read row by row as it lies.
            GL.PixelStore(PixelStoreParameter.UnpackAlignment, 1);

            // Use the program and generate/bind/define our Y texture.
            GL.UseProgram(shaderProgram);
            GL.GenTextures(1, out textureY);
            // Storage is defined from a null pointer, so it holds Width by Height one-byte texels
            // with undefined contents until UpdateTexture fills them; these sizes cap every later
            // upload.
            GL.BindTexture(TextureTarget.Texture2D, textureY);

            // Specify the parameters for this texture.
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Linear);
            // Linear filtering smooths scaling when the view size differs from the frame size, and
            // ClampToEdge stops edge texels from blending with the opposite edge.
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMagFilter.Linear);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapS, (int)TextureWrapMode.ClampToEdge);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapT, (int)TextureWrapMode.ClampToEdge);

            // Define the texture image.
            GL.TexImage2D(TextureTarget.Texture2D, 0, OpenTK.Graphics.OpenGL.PixelInternalFormat.Luminance, Width, Height, 0, OpenTK.Graphics.OpenGL.PixelFormat.Luminance, PixelType.UnsignedByte, IntPtr.Zero);
            textureSize = new Size(Width, Height);

            // Unbind the texture.
            GL.BindTexture(TextureTarget.Texture2D, 0);

            // Generate/bind/define our U texture.
            GL.GenTextures(1, out textureU);
            // The colour planes get half the width and height of the brightness plane by integer
            // division: 1280x720 gives U and V textures of 640x360, and a width of 641 gives 320.
            GL.BindTexture(TextureTarget.Texture2D, textureU);

            // Specify the parameters for this texture.
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Linear);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMagFilter.Linear);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapS, (int)TextureWrapMode.ClampToEdge);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapT, (int)TextureWrapMode.ClampToEdge);

            // Define the texture image.
            GL.TexImage2D(TextureTarget.Texture2D, 0, OpenTK.Graphics.OpenGL.PixelInternalFormat.Luminance, Width / 2, Height / 2, 0, OpenTK.Graphics.OpenGL.PixelFormat.Luminance, PixelType.UnsignedByte, IntPtr.Zero);

            // Unbind the texture.
            GL.BindTexture(TextureTarget.Texture2D, 0);

            // Generate/bind/define our V texture.
            GL.GenTextures(1, out textureV);
            GL.BindTexture(TextureTarget.Texture2D, textureV);

            // Specify the parameters for this texture.
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Linear);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMagFilter.Linear);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapS, (int)TextureWrapMode.ClampToEdge);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapT, (int)TextureWrapMode.ClampToEdge);

            // Define the texture image.
            GL.TexImage2D(TextureTarget.Texture2D, 0, OpenTK.Graphics.OpenGL.PixelInternalFormat.Luminance, Width / 2, Height / 2, 0, OpenTK.Graphics.OpenGL.PixelFormat.Luminance, PixelType.UnsignedByte, IntPtr.Zero);

            // Unbind the texture.
            GL.BindTexture(TextureTarget.Texture2D, 0);

            // Get the pixel shader samplers.
            ySampler = GL.GetUniformLocation(shaderProgram, "ySampler");
            uSampler = GL.GetUniformLocation(shaderProgram, "uSampler");
            vSampler = GL.GetUniformLocation(shaderProgram, "vSampler");

            // Set the initial texture numbers.
            GL.Uniform1(ySampler, 0);
            // GL.Uniform1 acts on the program in use, which is why UseProgram ran first. Units 0,
            // 1 and 2 must match the TextureUnit.Texture0, Texture1 and Texture2 that
            // UpdateTexture activates.
            GL.Uniform1(uSampler, 1);
            GL.Uniform1(vSampler, 2);
        }

        // Update to new texture data.
        public void UpdateTexture(IntPtr y, IntPtr u, IntPtr v, int w, int h)
        {
            // Clear the background color and clear the depth buffer.
            GL.ClearColor(Color.FromArgb(200, Color.DarkOliveGreen));
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

            // Prepare the viewing area.
            GL.MatrixMode(MatrixMode.Modelview);
            // Only the modelview matrix is reset here; the projection set by Resize stays in
            // effect.
            GL.LoadIdentity();

            // Set y texture
            GL.ActiveTexture(TextureUnit.Texture0);
            // w and h must not exceed the Width and Height given to Initialize. y must supply a
            // w-by-h plane of bytes, and u and v must each supply a plane of w/2 by h/2.
            GL.BindTexture(TextureTarget.Texture2D, textureY);
            GL.Uniform1(ySampler, 0);
            GL.TexSubImage2D(TextureTarget.Texture2D, 0, 0, 0, w, h, OpenTK.Graphics.OpenGL.PixelFormat.Luminance, PixelType.UnsignedByte, y);

            // Set u texture
            GL.ActiveTexture(TextureUnit.Texture1);
            GL.BindTexture(TextureTarget.Texture2D, textureU);
            GL.Uniform1(uSampler, 1);
            GL.TexSubImage2D(TextureTarget.Texture2D, 0, 0, 0, w / 2, h / 2, OpenTK.Graphics.OpenGL.PixelFormat.Luminance, PixelType.UnsignedByte, u);

            // Set v texture
            GL.ActiveTexture(TextureUnit.Texture2);
            GL.BindTexture(TextureTarget.Texture2D, textureV);
            GL.Uniform1(vSampler, 2);
            GL.TexSubImage2D(TextureTarget.Texture2D, 0, 0, 0, w / 2, h / 2, OpenTK.Graphics.OpenGL.PixelFormat.Luminance, PixelType.UnsignedByte, v);

            // Draw the textured quad.
            float s = (float)w / textureSize.Width, t = (float)h / textureSize.Height;
            GL.Begin(PrimitiveType.Quads);
            GL.TexCoord2(0.0f, 0.0f);
            // The corners sit at plus and minus half the stored size, which matches the Ortho
            // range from Resize, so the quad fills the viewport. After Resize(800, 600) the
            // corners are (-400, -300) and (400, 300), and texture coordinates 0 to s and t spread
            // only the w-by-h part that this frame filled across the quad: a 1280x720 frame in
            // 1920x1080 textures uses 0 to 2/3.
            GL.Vertex2(-0.5f * size.Width, -0.5f * size.Height);
            GL.TexCoord2(s, 0.0f);
            GL.Vertex2(0.5f * size.Width, -0.5f * size.Height);
            GL.TexCoord2(s, t);
            GL.Vertex2(0.5 * size.Width, 0.5f * size.Height);
            GL.TexCoord2(0.0f, t);
            GL.Vertex2(-0.5f * size.Width, 0.5f * size.Height);
            GL.End();
        }

        /// <summary>
        /// Sets the size.
        /// </summary>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        public void Resize(double width, double height)
        {
            // The cast truncates fractions, so 800.7 becomes 800. This size is shared with
            // UpdateTexture, and until the first call it is 0 by 0, which collapses the quad to a
            // point.
            size = new Size((int)width, (int)height);

            // Create a new orthographic projection.
            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadIdentity();
            var x = size.Width / 2;
            var y = size.Height / 2;
            // One unit equals one pixel, with the origin at the centre, and the quad drawn at z =
            // 0 lies inside the near and far bounds. With an odd width of 801, the integer half is
            // 400, so 800 units span 801 pixels.
            GL.Ortho(-x, x, -y, y, 100, -100);
            GL.Viewport(0, 0, size.Width, size.Height);
        }

        // Render loop handler.
        public bool Render(TimeSpan time)
        {
            return true;
        }
        #endregion

        #region Private Data

        float angle;
        
        /// <summary>
        /// These hold -1 until Initialize replaces them with generated texture names.
        /// </summary>
        int textureY = -1, textureU = -1, textureV = -1;
        int shaderProgram;
        /// <summary>
        /// Uniform locations of the three samplers, looked up once in Initialize.
        /// </summary>
        int ySampler, uSampler, vSampler;
        int displayList;
        Size size;
        /// <summary>
        /// The Width and Height given to Initialize, which the Y texture holds.
        /// </summary>
        Size textureSize;
        #endregion
    }
}
