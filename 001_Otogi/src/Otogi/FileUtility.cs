/*
 * Reads and writes whole files, with async variants that run the blocking call in a thread-pool
 * task and report back on the main thread through a UniRx subject. Writes to an existing file go
 * to a sibling ".tmp" file first and are then swapped in with File.Replace, so a failed write
 * leaves the old content untouched.
 */
using System;
using System.IO;
using System.Text;
using UniRx;

namespace Otogi
{
  public static class FileUtility
  {
    public static void WriteAllBytes(string path, byte[] bytes)
    {
      var isExists = File.Exists(path);
      string usePath = isExists ? path + ".tmp" : path;
      File.WriteAllBytes(usePath, bytes);
      if (isExists)
      {
        File.Replace(usePath, path, null);
        // File.Replace has already moved the .tmp file onto path, and deleting a missing file does
        // not throw.
        File.Delete(usePath);
      }
    }

    public static IObservable<Unit> WriteAllBytesAsync(
    string path, byte[] bytes, Action finishCallback = null)
    {
      // A plain Subject keeps no value, so only observers subscribed when the main thread delivers
      // the result see it.
      var progress = new Subject<Unit>();

      System.Threading.Tasks.Task.Run(() => WriteAllBytes(path, bytes))
        .ToObservable()
        .ObserveOnMainThread()
        .Subscribe(_ =>
        {
          // A failed task goes straight to OnError and skips this callback.
          if (finishCallback != null)
          {
            finishCallback();
          }

          progress.OnNext(new Unit());
          progress.OnCompleted();
        }, progress.OnError);

      return progress;
    }

    public static byte[] ReadAllBytes(string path)
    {
      return File.ReadAllBytes(path);
    }

    public static IObservable<byte[]> ReadAllBytesAsync(
    string path, Action<byte[]> finishCallback = null)
    {
      var progress = new Subject<byte[]>();
      // Captured by the closure, this is set on the worker thread and read on the main thread
      // after the task completes.
      byte[] bytes = null;

      System.Threading.Tasks.Task.Run(() =>
      {
        bytes = ReadAllBytes(path);
      })
        .ToObservable()
        .ObserveOnMainThread()
        .Subscribe(_ =>
        {
          if (finishCallback != null)
          {
            finishCallback(bytes);
          }

          progress.OnNext(bytes);
          progress.OnCompleted();
        }, progress.OnError);

      return progress;
    }

    public static void WriteAllText(string path, string text, Encoding enc)
    {
      var isExists = File.Exists(path);
      string usePath = isExists ? path + ".tmp" : path;
      using (var sw = new StreamWriter(usePath, false, enc))
      {
        sw.Write(text);
      }
      if (isExists)
      {
        File.Replace(usePath, path, null);
        File.Delete(usePath);
      }
    }

    public static string ReadAllText(string path, Encoding enc)
    {
      string text = null;
      using (var sr = new StreamReader(path, enc))
      {
        text = sr.ReadToEnd();
      }
      return text;
    }
  }
}
