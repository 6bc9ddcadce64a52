/*
 * Sends a byte array as a file download. It clears buffered output, sets the content type and an
 * attachment name URL-encoded as UTF-8 with spaces as %20, writes the bytes and ends the response.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Mvc;

namespace Garvelin
{
    public class BinaryContentResult : ActionResult
    {
        public override void ExecuteResult(ControllerContext context)
        {
            context.HttpContext.Response.ClearContent();
            context.HttpContext.Response.ContentType = ContentType;
            context.HttpContext.Response.ContentEncoding = System.Text.Encoding.UTF8;
            context.HttpContext.Response.AddHeader("content-disposition", "attachment; filename=" + HttpUtility.UrlEncode(FileName, new System.Text.UTF8Encoding()).Replace("+", "%20"));
            context.HttpContext.Response.BinaryWrite(Content);
            context.HttpContext.Response.End();
        }

        public byte[] Content { get; set; }
        public string ContentType { get; set; }
        public string FileName { get; set; }
    }
}
