/*
 * Describes a purchasable product for Unity IAP as a serialized list of per-store identifiers.
 * Each read of ids turns that list into a fresh IDs collection, with each id tagged by its store's
 * name. AddIDs grows the list and creates it on first use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

namespace SolvoVik.Utilities.IAP
{
	[System.Serializable]
	public class UnityIAPProduct
    {
        public string id;
        public ProductType type;

        [SerializeField]
        private List<UnityIAPID> _ids;
        /// <summary>
        /// A new IDs object is built on every access; none is cached.
        /// </summary>
        public IDs ids
        {
            get
            {
                return this.GetIDs();
            }
        }

        public IDs GetIDs()
        {
            IDs theIds = new IDs();
            // Reading Count needs _ids to be set, either by serialization or by an earlier AddIDs
            // call.
            for( int i = 0; i < this._ids.Count; ++i )
            {
                // A store type that matches neither case leaves the platform empty, but the id is
                // still added.
                string platform = string.Empty;
                switch ( this._ids[i].storeType )
                {
                    case EnumUnityIAPStore.APPLE_APPSTORE:
                        platform = "AppleAppStore";
                        break;
                    case EnumUnityIAPStore.GOOGLE_PLAY:
                        platform = "GooglePlay";
                        break;
                }
                theIds.Add( this._ids[i].id, platform );
            }
            return theIds;
        }

        public void AddIDs( string id, EnumUnityIAPStore type )
        {
            if ( this._ids == null )
            {
                this._ids = new List<UnityIAPID>();
            }
            var newId = new UnityIAPID();
            newId.id = id;
            newId.storeType = type;
            this._ids.Add( newId );
        }
    }


    [System.Serializable]
    public class UnityIAPID
    {
        public string id;
        public EnumUnityIAPStore storeType;
    }
}
