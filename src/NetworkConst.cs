/*
 * Gathers compile-time network and resource constants: server host, port and timeout, download
 * base URLs, level and object file extensions, and resource folders for music and sound effects.
 */
using System;
public class NetworkConst
{
		public const String SERVER_IP = "game.example";
		public const String CDN_SERVER = "http://static.game.example/dynamic/";
		
		public const String CDN_SERVER_STATIC_FILES = "http://static.game.example/staticfiles/";

		public const Int32 SERVER_PORT = 8080;

		public const Int32 CONNECTION_TIMEOUT = 1500; //1500

		public const String	SCENE_FILE_EXTENSION = ".fulevel";

		public const String	OBJ_FILE_EXTENSION = ".fuobj";

		public const String RESOURCE_MUSIC_ROOT_PATH = "Sound/Music/";
	
		public const String RESOURCE_SFX_ROOT_PATH = "Sound/Sfx/";
}
