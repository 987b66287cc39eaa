/*
 * Exposes a wrapped Java object's name and value fields as Name and Value, reading them across the
 * bridge on every access, and releases the reference on Dispose.
 */
using System;
using UnityEngine;

namespace SolvoVik.Utilities.Wrappers
{
    public class EnumWrapper : IDisposable
    {
        public EnumWrapper (AndroidJavaObject instance)
        {
            this.EnumInstance = instance;
        }
		
        public string Name { 
			get { return EnumInstance.Get<string> ("name"); } 
		}
		
        public int Value { 
			get { return EnumInstance.Get<int> ("value"); } 
		}
		
        private AndroidJavaObject EnumInstance { get; set; }

        /// <summary>
        /// Clears the reference so repeated calls do nothing.
        /// </summary>
        public void Dispose ()
        {
            if (this.EnumInstance != null) {
                this.EnumInstance.Dispose ();
                this.EnumInstance = null;	
            }	
        }
    }
}
