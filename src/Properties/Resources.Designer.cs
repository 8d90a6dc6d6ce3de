namespace SkypeSoho.Properties {

    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SkypeSoho.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap play48 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("play48")));
            }
        }

        internal static global::System.Drawing.Bitmap stop48 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("stop48")));
            }
        }

        internal static global::System.Drawing.Bitmap record48 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("record48")));
            }
        }

        internal static global::System.Drawing.Bitmap folder16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("folder16")));
            }
        }
    }
}
