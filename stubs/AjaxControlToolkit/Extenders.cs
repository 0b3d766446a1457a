// Stand-in for AjaxControlToolkit (not served): the four extenders that the page's markup uses, with the
// properties it sets. Their work is done in the browser by the script below, registered through the
// ScriptManager so that it runs again for controls that an UpdatePanel refreshes.
using System;
using System.Web.UI;

namespace AjaxControlToolkit
{
    public abstract class Extender : Control
    {
        const string Script = @"if (!window.act) window.act = (function () {
  var panels = {};
  function $(id) { return document.getElementById(id); }
  function pad(n) { return (n < 10 ? '0' : '') + n; }
  document.addEventListener('click', function (e) {
    for (var id in panels) { var p = $(id); if (p && !p.contains(e.target) && e.target.id != panels[id]) p.style.display = 'none'; }
  });
  function popup(target, panel) {
    var p = $(panel);
    panels[panel] = target;
    p.style.cssText += ';display:none;position:absolute;z-index:1000;background:white;border:1px solid #999;overflow:auto';
    $(target).addEventListener('click', function () { p.style.display = 'block'; });
  }
  return {
    popup: popup,
    filter: function (target, valid, invalid) {
      $(target).addEventListener('keypress', function (e) {
        if (e.key.length == 1 && (valid.indexOf(e.key) < 0 || invalid.indexOf(e.key) >= 0)) e.preventDefault();
      });
    },
    calendar: function (target, format, css) {
      var t = $(target), box = document.createElement('div'), month;
      box.id = target + '_calendar';
      box.className = css;
      t.parentNode.insertBefore(box, t.nextSibling);
      popup(target, box.id);
      function show() {
        var y = month.getFullYear(), m = month.getMonth(), first = new Date(y, m, 1).getDay(), last = new Date(y, m + 1, 0).getDate();
        var h = '<a href=""#"" data-m=""-1"">&lt;</a> ' + pad(m + 1) + '/' + y + ' <a href=""#"" data-m=""1"">&gt;</a><table><tr>';
        for (var i = 0; i < first; i++) h += '<td></td>';
        for (var d = 1; d <= last; d++) h += ((first + d - 1) % 7 == 0 ? '</tr><tr>' : '') + '<td><a href=""#"" data-d=""' + d + '"">' + d + '</a></td>';
        box.innerHTML = h + '</tr></table>';
      }
      t.addEventListener('click', function () {
        var order = format.match(/dd|MM|yyyy/g), parts = t.value.split(/\D+/), v = {};
        for (var i = 0; i < order.length; i++) v[order[i]] = +parts[i];
        month = v.yyyy && v.MM ? new Date(v.yyyy, v.MM - 1, 1) : new Date();
        month.setDate(1);
        show();
      });
      box.addEventListener('click', function (e) {
        e.preventDefault();
        e.stopPropagation();
        var a = e.target.dataset;
        if (a.m) { month.setMonth(month.getMonth() + +a.m); show(); }
        if (a.d) {
          t.value = format.replace('dd', pad(+a.d)).replace('MM', pad(month.getMonth() + 1)).replace('yyyy', month.getFullYear());
          box.style.display = 'none';
        }
      });
    }
  };
})();";

        public string TargetControlID { get; set; }

        // The call that sets the behaviour up in the browser for the target control's client id.
        protected abstract string Setup(string targetClientId);

        protected string ClientIdOf(string id)
        {
            return NamingContainer.FindControl(id).ClientID;
        }

        protected static string Quote(string text)
        {
            return "'" + (text ?? "").Replace("\\", "\\\\").Replace("'", "\\'") + "'";
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            string setup = Setup(ClientIdOf(TargetControlID));
            if (setup == null)
                return;
            ScriptManager.RegisterClientScriptBlock(this, typeof(Extender), "act", Script, true);
            ScriptManager.RegisterStartupScript(this, typeof(Extender), ClientID, setup, true);
        }
    }

    public enum PopupControlPopupPosition { Bottom }

    // Opens the panel under its text box when the text box is clicked; a click elsewhere closes it.
    public class PopupControlExtender : Extender
    {
        public string PopupControlID { get; set; }

        public PopupControlPopupPosition Position { get; set; }

        protected override string Setup(string targetClientId)
        {
            return "act.popup(" + Quote(targetClientId) + ", " + Quote(ClientIdOf(PopupControlID)) + ");";
        }
    }

    // Lets the user pick a day of a month into the text box, written in Format.
    public class CalendarExtender : Extender
    {
        public string Format { get; set; }

        public string CssClass { get; set; }

        protected override string Setup(string targetClientId)
        {
            return "act.calendar(" + Quote(targetClientId) + ", " + Quote(Format) + ", " + Quote(CssClass) + ");";
        }
    }

    [Flags]
    public enum FilterTypes { Custom = 1, Numbers = 2, UppercaseLetters = 4, LowercaseLetters = 8 }

    // Blocks the keys that FilterType and ValidChars do not allow, and those in InvalidChars.
    public class FilteredTextBoxExtender : Extender
    {
        public FilterTypes FilterType { get; set; }

        public string ValidChars { get; set; }

        public string InvalidChars { get; set; }

        protected override string Setup(string targetClientId)
        {
            string valid = (FilterType & FilterTypes.Custom) != 0 ? ValidChars : "";
            if ((FilterType & FilterTypes.Numbers) != 0) valid += "0123456789";
            if ((FilterType & FilterTypes.UppercaseLetters) != 0) valid += "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            if ((FilterType & FilterTypes.LowercaseLetters) != 0) valid += "abcdefghijklmnopqrstuvwxyz";
            return "act.filter(" + Quote(targetClientId) + ", " + Quote(valid) + ", " + Quote(InvalidChars) + ");";
        }
    }

    // The page's only one (txtsearch) sits in a cell that the page never shows and names a service
    // method (GetName) that the page does not have, so it takes its properties and does nothing.
    public class AutoCompleteExtender : Extender
    {
        public string DelimiterCharacters { get; set; }
        public bool Enabled { get; set; }
        public string ServiceMethod { get; set; }
        public int MinimumPrefixLength { get; set; }
        public int CompletionInterval { get; set; }
        public bool EnableCaching { get; set; }
        public int CompletionSetCount { get; set; }
        public string ServicePath { get; set; }
        public string CompletionListCssClass { get; set; }
        public string CompletionListHighlightedItemCssClass { get; set; }
        public string CompletionListItemCssClass { get; set; }

        protected override string Setup(string targetClientId)
        {
            return null;
        }
    }
}
