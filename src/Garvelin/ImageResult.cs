/*
 * Sends an image from either a byte array or a file path. ExecuteResult clears the response, marks
 * it uncacheable and sets the content type. It then writes the bytes when ImageBytes is set and
 * otherwise sends the file named by SourceFilename.
 */
using System.Web.Mvc;
using System.IO;

namespace Garvelin
{
    public class ImageResult : ActionResult
    {
        private string _ContentType;
        private byte[] _ImageBytes;
        private string _SourceFilename;

        public ImageResult(string sourceFilename, string contentType)
        {
            this.SourceFilename = sourceFilename;
            this.ContentType = contentType;
        }

        public ImageResult(byte[] sourceStream, string contentType)
        {
            this.ImageBytes = sourceStream;
            this.ContentType = contentType;
        }

        public override void ExecuteResult(ControllerContext context)
        {
            var response = context.HttpContext.Response;

            response.Clear();
            response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
            response.ContentType = this.ContentType;

            // Bytes take priority over the file name, so setting ImageBytes on an instance built
            // from a file name makes it send the bytes.
            if (this.ImageBytes != null)
            {
                var stream = new MemoryStream(this.ImageBytes);

                stream.WriteTo(response.OutputStream);
                stream.Dispose();
            }
            else
            {
                // TransmitFile sends the file without loading it into memory.
                response.TransmitFile(this.SourceFilename);
            }
        }

        public string ContentType
        {
            get { return _ContentType; }
            set { _ContentType = value; }
        }

        public byte[] ImageBytes
        {
            get { return _ImageBytes; }
            set { _ImageBytes = value; }
        }

        public string SourceFilename
        {
            get { return _SourceFilename; }
            set { _SourceFilename = value; }
        }
    }
}
