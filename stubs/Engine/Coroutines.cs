// Stand-in for the Unity engine's coroutine types and WWW (file paths, file:// and http(s) URLs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done, endOfFrame;
        internal int frame;
        internal Func<bool> waitUntil;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// isDone is always true here, so a coroutine waiting on it resumes at once; in Unity it
        /// turns true only when the operation has finished.
        /// </summary>
        public bool isDone { get { return true; } }
    }

    public class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient();
        readonly Task<byte[]> task;

        public WWW(string url)
        {
            if (url.StartsWith("http://") || url.StartsWith("https://"))
                task = http.GetByteArrayAsync(url);
            else
            {
                string path = url.StartsWith("file://") ? Uri.UnescapeDataString(url.Substring(7)) : url;
                try { task = Task.FromResult(File.ReadAllBytes(path)); }
                catch (Exception e) { task = Task.FromException<byte[]>(e); }
            }
        }

        public bool isDone { get { return task.IsCompleted; } }
        /// <summary>
        /// Progress jumps from 0 straight to 1, where Unity's WWW reports fractions while
        /// downloading.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        public string error
        {
            get
            {
                if (!task.IsCompleted) return null;
                return task.IsFaulted ? task.Exception.InnerException.Message : null;
            }
        }
        internal byte[] bytes { get { return isDone && !task.IsFaulted ? task.Result : new byte[0]; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
        public void Dispose() { }
    }
}
