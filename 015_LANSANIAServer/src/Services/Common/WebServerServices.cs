/*
 * Tracks collaborations reported through lifecycle callbacks in two tables: one keyed by
 * collaboration name, and one keyed by collaboration URL that holds only infos whose
 * UseAisWebServer is set. Each public handler checks the name, turns the url string into a Uri,
 * builds a WebServerCollaborationInfo rooted at the web service directory, and passes it to a
 * private helper. Those helpers change both tables under one lock. Started adds an entry, Changed
 * and Renamed replace only entries that already exist, and Removed and Stopped delete them.
 * GetCollaborations returns a snapshot array.
 */
using System;
using System.Collections;
using LANSANIA.Server.Core;
using LANSANIA.Server.Definition.Services.Common;


namespace LANSANIA.Server.Services.Common {
  /// <summary>
  /// Web server services implementation.
  /// </summary>
  public class WebServerServices : ServicesBase, IWebServerServices {

    // core context
    private CoreContext coreContext;
    
    // web service directory
    private string webServiceDirectory;
    
    // list of collaboration web server infos
    private Hashtable collaborations;
    
    // hashtable with urls
    private Hashtable urls;

    /// <summary>
    /// Creates a new instance of <see cref="WebServerServices"/>.
    /// </summary>
    /// <param name="coreContext">Core context</param>
    public WebServerServices(CoreContext coreContext) {
      this.coreContext = coreContext;
      // The root path is read once here, so every info built later gets this same directory, even
      // if the core context would report another one afterwards.
      this.webServiceDirectory = coreContext.WebServiceRootPath();
      this.collaborations = new Hashtable();
      this.urls = new Hashtable();
    }

    #region IWebServerServices Member

    public void CollaborationAdded(string name, string url) {
      if (name == null) {
        throw new ArgumentNullException("name");
      }
      // A null name gives ArgumentNullException and an empty one ArgumentOutOfRangeException; the
      // url argument is never checked by these guards.
      if (string.Empty.Equals(name)) {
        throw new ArgumentOutOfRangeException("name");
      }
    }

    public void CollaborationChanged(string name, string url) {
      if (name == null) {
        throw new ArgumentNullException("name");
      }
      if (string.Empty.Equals(name)) {
        throw new ArgumentOutOfRangeException("name");
      }
      // ParseUri turns a null, empty or malformed url into a null Uri instead of throwing, so the
      // info is then built with a null Uri.
      Uri parsedUrl = ParseUri(url);
      WebServerCollaborationInfo info = new WebServerCollaborationInfo(name, parsedUrl, this.webServiceDirectory);
      // Names that are not already tracked are ignored, so a change for a collaboration that was
      // never started has no effect.
      UpdateCollaboration(name, info);
    }

    public void CollaborationRenamed(string oldName, string newName, string url) {
      if (oldName == null) {
        throw new ArgumentNullException("oldName");
      }
      if (string.Empty.Equals(oldName)) {
        throw new ArgumentOutOfRangeException("oldName");
      }
      if (newName == null) {
        throw new ArgumentNullException("newName");

      }
      if (string.Empty.Equals(newName)) {
        throw new ArgumentOutOfRangeException("newName");
      }
      Uri parsedUrl = ParseUri(url);
      // The info is built with newName because it is stored under the new key.
      WebServerCollaborationInfo info = new WebServerCollaborationInfo(newName, parsedUrl, this.webServiceDirectory);
      RenameCollaboration(oldName, newName, info);
    }

    public void CollaborationRemoved(string name, string url) {
      if (name == null) {
        throw new ArgumentNullException("name");
      }
      if (string.Empty.Equals(name)) {
        throw new ArgumentOutOfRangeException("name");
      }
      RemoveCollaboration(name);
    }

    public void CollaborationStarted(string name, string url) {
      if (name == null) {
        throw new ArgumentNullException("name");
      }
      if (string.Empty.Equals(name)) {
        throw new ArgumentOutOfRangeException("name");
      }
      Uri parsedUrl = ParseUri(url);
      WebServerCollaborationInfo info = new WebServerCollaborationInfo(name, parsedUrl, this.webServiceDirectory);
      // A duplicate URL throws ArgumentException, while a duplicate name simply replaces the
      // stored info.
      AddCollaboration(name, info);
    }

    public void CollaborationStopped(string name, string url) {
      if (name == null) {
        throw new ArgumentNullException("name");
      }
      if (string.Empty.Equals(name)) {
        throw new ArgumentOutOfRangeException("name");
      }
      // Stopping has the same effect as removing: the entry and its URL registration are dropped,
      // and an unknown name does nothing.
      RemoveCollaboration(name);
    }

    public WebServerCollaborationInfo[] GetCollaborations() {
      // The array is new, but its elements are the stored info objects themselves.
      return GetCollaborationsArray();
    }

    #endregion

    #region Private area

    private void AddCollaboration(string name, WebServerCollaborationInfo info) {
      // This lock also guards urls; every helper that touches either table takes it.
      lock (this.collaborations) {
        if (info.UseAisWebServer) {
          // The URL check runs before either table changes. Example: two started collaborations
          // that both use the web server with the same CollaborationUrl make the second call
          // throw, and the second name is never recorded.
          if (this.urls.ContainsKey(info.CollaborationUrl)) {
            throw new ArgumentException("Duplicate URL");
          }
          this.urls.Add(info.CollaborationUrl, info);
        }
        this.collaborations[name] = info;
      }
    }

    private void UpdateCollaboration(string name, WebServerCollaborationInfo info) {
      lock (this.collaborations) {
        if (this.collaborations.ContainsKey(name)) {
          WebServerCollaborationInfo oldInfo = (WebServerCollaborationInfo) this.collaborations[name];
          // The old URL is released before the duplicate check, so a collaboration that keeps its
          // own URL does not collide with itself.
          if (oldInfo.UseAisWebServer) {
            this.urls.Remove(oldInfo.CollaborationUrl);
          }
          if (info.UseAisWebServer) {
            if (this.urls.ContainsKey(info.CollaborationUrl)) {
              throw new ArgumentException("Duplicate URL");
            }
            this.urls.Add(info.CollaborationUrl, info);
          }
          this.collaborations[name] = info;
        }
      }
    }

    private void RenameCollaboration(string oldName, string newName, WebServerCollaborationInfo info) {
      lock (this.collaborations) {
        if (this.collaborations.ContainsKey(oldName)) {
          WebServerCollaborationInfo oldInfo = (WebServerCollaborationInfo) this.collaborations[oldName];
          if (oldInfo.UseAisWebServer) {
            this.urls.Remove(oldInfo.CollaborationUrl);
          }
          if (info.UseAisWebServer) {
            if (this.urls.ContainsKey(info.CollaborationUrl)) {
              throw new ArgumentException("Duplicate URL");
            }
            this.urls.Add(info.CollaborationUrl, info);
          }
          // The old key is dropped before the new one is set; an existing entry under newName is
          // overwritten.
          this.collaborations.Remove(oldName);
          this.collaborations[newName] = info;
        }
      }
    }

    private void RemoveCollaboration(string name) {
      lock (this.collaborations) {
        if (this.collaborations.ContainsKey(name)) {
          WebServerCollaborationInfo oldInfo = (WebServerCollaborationInfo) this.collaborations[name];
          if (oldInfo.UseAisWebServer) {
            this.urls.Remove(oldInfo.CollaborationUrl);
          }
          this.collaborations.Remove(name);
        }
      }
    }

    private WebServerCollaborationInfo[] GetCollaborationsArray() {
      WebServerCollaborationInfo[] infos;
      lock (this.collaborations) {
        // The array is sized and filled inside the same lock, so its length always matches the
        // values copied; the order follows the Hashtable and is not defined.
        infos = new WebServerCollaborationInfo[this.collaborations.Count];
        this.collaborations.Values.CopyTo(infos, 0);
      }
      return infos;
    }

    private Uri ParseUri(string url) {
      Uri parsedUrl;
      try {
        // new Uri throws for relative or malformed strings, and the catch maps every such failure
        // to null.
        parsedUrl = (url == null || string.Empty.Equals(url) ? null : new Uri(url));
      } catch {
        parsedUrl = null;
      }
      return parsedUrl;
    }
    #endregion

  }

}
