// Stand-in for the CIM library whose endpoint reference (CimReference) 002's AmtDebugForm shows: only what
// it reads, a reference's resource and its selector keys, which the stack's own references use.
using System.Collections.Generic;

namespace Intel.Manageability.Cim
{
    public class Key
    {
        public string Name;
        public string Value;
    }

    public class ReferenceParameters
    {
        public string ResourceURI;
        public List<Key> keys = new List<Key>();
    }

    public class CimReference
    {
        public ReferenceParameters referenceParameters = new ReferenceParameters();

        /// <summary>A reference to the instance of the resource that the name/value pairs select</summary>
        public CimReference(string resourceUri, params string[] selectors)
        {
            referenceParameters.ResourceURI = resourceUri;
            for (int i = 0; i + 1 < selectors.Length; i += 2)
            {
                referenceParameters.keys.Add(new Key { Name = selectors[i], Value = selectors[i + 1] });
            }
        }
    }
}
