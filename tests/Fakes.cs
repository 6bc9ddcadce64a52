/*
 * Fakes the parts of System.Web's HttpContextBase family that the helper tests touch: a context
 * with one session and one response, a dictionary-backed session, and a response that records what
 * it is given. Members that are not overridden keep the base classes' behaviour of throwing
 * NotImplementedException, so code that reaches them fails the test.
 */
using System.Collections.Generic;
using System.IO;
using System.Security.Principal;
using System.Text;
using System.Web;

namespace BRIDEREX.Tests
{
    /// <summary>
    /// Small fakes of System.Web's abstract HttpContextBase family, for the helpers that need a
    /// session or a response.
    /// </summary>
    public class FakeContext : HttpContextBase
    {
        private readonly FakeSession session = new FakeSession();
        private readonly FakeResponse response = new FakeResponse();

        public override HttpSessionStateBase Session { get { return session; } }

        public override HttpResponseBase Response { get { return response; } }

        /// <summary>
        /// An identity with an empty name, which GenericIdentity reports as not authenticated, and
        /// no roles.
        /// </summary>
        public override IPrincipal User { get; set; } = new GenericPrincipal(new GenericIdentity(""), null);
    }

    public class FakeSession : HttpSessionStateBase
    {
        private readonly Dictionary<string, object> items = new Dictionary<string, object>();

        public override object this[string name]
        {
            get { object value; return items.TryGetValue(name, out value) ? value : null; }
            set { items[name] = value; }
        }

        /// <summary>
        /// The session is new exactly while nothing has been stored, so a fresh context stands for
        /// a first request.
        /// </summary>
        public override bool IsNewSession { get { return items.Count == 0; } }
    }

    public class FakeResponse : HttpResponseBase
    {
        /// <summary>
        /// AddHeader and AppendHeader both write here, so a later header with the same name
        /// replaces the earlier one.
        /// </summary>
        public readonly Dictionary<string, string> AddedHeaders = new Dictionary<string, string>();
        public readonly MemoryStream Written = new MemoryStream();
        public string TransmittedFile;

        public override void AddHeader(string name, string value) { AddedHeaders[name] = value; }

        public override void AppendHeader(string name, string value) { AddedHeaders[name] = value; }

        public override void BinaryWrite(byte[] buffer) { Written.Write(buffer, 0, buffer.Length); }

        public override void TransmitFile(string filename) { TransmittedFile = filename; }

        public override Stream OutputStream { get { return Written; } }

        public override HttpCachePolicyBase Cache { get { return new FakeCache(); } }

        public override string ContentType { get; set; }

        public override Encoding ContentEncoding { get; set; }

        public override string Charset { get; set; }

        public override bool Buffer { get; set; }

        /// <summary>
        /// Clear, ClearContent and End do nothing: bytes already written stay in Written, and code
        /// after End keeps running instead of ending the request.
        /// </summary>
        public override void Clear() { }

        public override void ClearContent() { }

        public override void End() { }
    }

    public class FakeCache : HttpCachePolicyBase
    {
        public override void SetCacheability(HttpCacheability cacheability) { }
    }
}
