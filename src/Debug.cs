using UnityEngine;

public static class Debug{
	public static bool isDeverloping = true;
    public static void Log(object message) {
		#if DEF_DISABLE_DEBUGLOG
		#else
		if(isDeverloping){
			UnityEngine.Debug.Log(message);
		}
		#endif
    }
    public static void Log(object message, Object context) {
		#if DEF_DISABLE_DEBUGLOG
		#else
		if(isDeverloping){
			string newMessage = message + " : " + context.name;
			UnityEngine.Debug.Log(newMessage, context);
		}
		#endif
	}

	public static void LogError(object message) {
		#if DEF_DISABLE_DEBUGLOG
		#else
		if(isDeverloping){
			UnityEngine.Debug.LogError(message);
		}
		#endif
	}

	public static void LogError(object message, Object context) {
		#if DEF_DISABLE_DEBUGLOG
		#else
		if(isDeverloping){
			UnityEngine.Debug.LogError(message, context);
		}
		#endif
	}

	public static void LogWarning(object message) {
		#if DEF_DISABLE_DEBUGLOG
		#else
		if(isDeverloping){
			UnityEngine.Debug.LogWarning(message);
		}
		#endif
	}

	public static void LogWarning(object message, Object context) {
		#if DEF_DISABLE_DEBUGLOG
		#else
		if(isDeverloping){
			UnityEngine.Debug.LogWarning(message, context);
		}
		#endif
	}
}
