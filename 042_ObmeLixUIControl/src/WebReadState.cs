/*
 * Holds a web request, a stream being read, a read buffer and a memory stream together as one
 * object.
 */
using System.Windows;
using System.Windows.Controls;
using System.Net;
using System.IO;

namespace ObmeLix.UIControl
{
    class WebReadState
    {
        public WebRequest webRequest;
        public MemoryStream memoryStream;
        public Stream readStream;
        public byte[] buffer;
    }
}
