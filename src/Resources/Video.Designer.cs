using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace telvoFen.Resources
{
    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public class Video
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Video()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("telvoFen.Resources.Video", typeof(Video).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string Updating
        {
            get { return ResourceManager.GetString("Updating", resourceCulture); }
        }
    }
}
