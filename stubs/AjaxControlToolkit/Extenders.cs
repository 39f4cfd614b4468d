// Stand-in for the AjaxControlToolkit extenders the page uses (the toolkit is not served by NuGet):
// each renders a few lines of script, registered through ScriptManager so it runs again after partial postbacks.
using System;
using System.Web.UI;

namespace AjaxControlToolkit
{
    public abstract class Extender : Control
    {
        public string TargetControlID { get; set; }

        protected string Id(string id)
        {
            Control c = NamingContainer.FindControl(id);
            return c != null && c.Visible ? c.ClientID : null;
        }

        protected abstract string Script();

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            string script = Script();
            if (script != null) ScriptManager.RegisterStartupScript(this, GetType(), ClientID, "(function(){" + script + "})();", true);
        }
    }

    public class PopupControlExtender : Extender
    {
        public string PopupControlID { get; set; }
        public string Position { get; set; }

        protected override string Script()
        {
            string t = Id(TargetControlID), p = Id(PopupControlID);
            // Position is ignored in this stub, so the popup always opens just below the target,
            // whereas the toolkit places it according to Position.
            return t == null || p == null ? null : "var t=document.getElementById('" + t + "'),p=document.getElementById('" + p + "');"
                + "p.style.display='none';p.style.position='absolute';p.style.zIndex=100;"
                + "t.onclick=function(e){p.style.left=t.offsetLeft+'px';p.style.top=(t.offsetTop+t.offsetHeight)+'px';p.style.display='block';e.stopPropagation();};"
                + "p.onclick=function(e){e.stopPropagation();};document.addEventListener('click',function(){p.style.display='none';});";
        }
    }

    public class CollapsiblePanelExtender : Extender
    {
        public string CollapseControlID { get; set; }
        public string ExpandControlID { get; set; }
        public bool Collapsed { get; set; }
        public string TextLabelID { get; set; }
        public int CollapsedSize { get; set; }
        public string ImageControlID { get; set; }
        public string CollapsedImage { get; set; }
        public string ExpandedImage { get; set; }

        protected override string Script()
        {
            string b = Id(TargetControlID), h = Id(CollapseControlID), i = Id(ImageControlID);
            // ExpandControlID, TextLabelID and CollapsedSize are ignored. Only the collapse
            // control toggles the panel, without the toolkit's size animation.
            return b == null || h == null ? null : "var b=document.getElementById('" + b + "'),i=document.getElementById('" + i + "');"
                + "function s(c){b.style.display=c?'none':'';if(i)i.src=c?'" + CollapsedImage + "':'" + ExpandedImage + "';}"
                + "s(" + (Collapsed ? "true" : "false") + ");document.getElementById('" + h + "').onclick=function(){s(b.style.display!='none');};";
        }
    }

    public class ModalPopupExtender : Extender
    {
        public string PopupControlID { get; set; }

        protected override string Script()
        {
            string p = Id(PopupControlID);
            // Target clicks are ignored and no background is added. The toolkit's modal popup
            // instead starts hidden and opens when the target is clicked.
            return p == null ? null : "var p=document.getElementById('" + p + "').style;p.position='fixed';p.left=p.top='50%';p.zIndex=2000;";
        }
    }

    [Flags]
    public enum FilterTypes { Custom = 1, Numbers = 2, UppercaseLetters = 4, LowercaseLetters = 8 }

    public class FilteredTextBoxExtender : Extender
    {
        public FilterTypes FilterType { get; set; }
        public string ValidChars { get; set; }

        protected override string Script()
        {
            string t = Id(TargetControlID);
            string valid = (FilterType.HasFlag(FilterTypes.LowercaseLetters) ? "abcdefghijklmnopqrstuvwxyz" : "")
                + (FilterType.HasFlag(FilterTypes.UppercaseLetters) ? "ABCDEFGHIJKLMNOPQRSTUVWXYZ" : "")
                + (FilterType.HasFlag(FilterTypes.Numbers) ? "0123456789" : "") + (FilterType.HasFlag(FilterTypes.Custom) ? ValidChars : "");
            return t == null ? null : "var v=" + System.Web.HttpUtility.JavaScriptStringEncode(valid, true) + ";document.getElementById('" + t
                + "').addEventListener('keypress',function(e){if(e.key.length==1&&v.indexOf(e.key)<0)e.preventDefault();});";
        }
    }
}
