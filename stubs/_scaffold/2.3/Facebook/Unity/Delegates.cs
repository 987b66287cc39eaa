namespace Facebook.Unity { public delegate void InitDelegate(); public delegate void HideUnityDelegate(bool isUnityShown); }
