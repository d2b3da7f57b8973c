// Stand-in for the OData client's HttpWebResponseMessage: a response message over a header dictionary, a status code and a stream factory.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.OData;

namespace Microsoft.OData.Client {
    public class HttpWebResponseMessage : IODataResponseMessage {
        private readonly Dictionary<string, string> _headers;
        private readonly Func<Stream> _getStream;

        public HttpWebResponseMessage(IDictionary<string, string> headers, int statusCode, Func<Stream> getResponseStream) {
            _headers = new Dictionary<string, string>(headers, StringComparer.OrdinalIgnoreCase);
            StatusCode = statusCode;
            _getStream = getResponseStream;
        }

        public IEnumerable<KeyValuePair<string, string>> Headers { get { return _headers; } }
        public int StatusCode { get; set; }

        public string GetHeader(string headerName) {
            string value;
            return _headers.TryGetValue(headerName, out value) ? value : null;
        }

        public void SetHeader(string headerName, string headerValue) {
            if (headerValue == null) _headers.Remove(headerName);
            else _headers[headerName] = headerValue;
        }

        public Stream GetStream() { return _getStream(); }
    }
}
