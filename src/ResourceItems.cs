/*
 * Reads a .resx file and copies each string-valued entry into a dictionary keyed by resource name.
 * Non-string entries such as images are left out, and the resource set is disposed once reading
 * ends.
 */
namespace Talbenor.WebLocator
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Resources;

    public class ResourceItems
    {
        public string filename;
        public Dictionary<string, string> items = new Dictionary<string,string>();

        public ResourceItems(string filename)
        {
            this.filename = filename;

            using (var resourceSet = new ResXResourceSet(this.filename))
            {
                IDictionaryEnumerator enumerator = resourceSet.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    if (enumerator.Value is string)
                    {
                        string thekey = (string)enumerator.Key;
                        // Add throws if the key is already present.
                        items.Add(thekey, resourceSet.GetString(thekey));
                    }
                }
            }
        }
    }
}
