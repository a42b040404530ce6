// Stand-in for XLua's LuaEnv and LuaDLL.Lua built-in loaders, handing the Lua work on to the MoonSharp interpreter.
using System;
using System.Collections.Generic;
using System.IO;
using MoonSharp.Interpreter;
using MoonSharp.Interpreter.Interop;
using MoonSharp.Interpreter.Loaders;
using MoonSharp.Interpreter.Platforms;

namespace XLua
{
	/// <summary>A built-in module loader given to LuaEnv.AddBuildin: returns the module's value.</summary>
	public delegate object LuaCSFunction(LuaEnv env);

	public static class LuaDLL
	{
		public static class Lua
		{
			public static object LoadRapidJson(LuaEnv env)
			{
				throw Missing("rapidjson");
			}

			public static object LoadLpeg(LuaEnv env)
			{
				throw Missing("lpeg");
			}

			public static object LoadProtobufC(LuaEnv env)
			{
				throw Missing("protobuf.c");
			}

			private static ScriptRuntimeException Missing(string name)
			{
				return new ScriptRuntimeException(name + " is not available in this Lua stand-in");
			}
		}
	}

	public class LuaEnv
	{
		// Where `require 'a.b'` looks for a/b.lua or a/b.lua.txt, the '?' standing for the module path.
		private static readonly string[] MODULE_PATTERNS = { "?.lua", "?.lua.txt", "Resources/?.lua.txt" };

		internal readonly Script script;
		private readonly Dictionary<string, LuaCSFunction> _buildins = new Dictionary<string, LuaCSFunction>();

		public LuaTable Global { get; private set; }

		static LuaEnv()
		{
			// MoonSharp takes the UnityEngine stand-in for a real Unity player: it then prints a loader error while
			// setting itself up and sends print() nowhere. Hush the first, and run it as the .NET program it is.
			var output = Console.Out;
			Console.SetOut(TextWriter.Null);
			try
			{
				Script.GlobalOptions.Platform = new DotNetCorePlatformAccessor();
			}
			finally
			{
				Console.SetOut(output);
			}
			// Any C# object handed to Lua is seen as a userdata with its public fields, properties and methods.
			UserData.RegistrationPolicy = InteropRegistrationPolicy.Automatic;
		}

		public LuaEnv()
		{
			script = new Script(CoreModules.Preset_Complete);
			var paths = new List<string>();
			foreach (var root in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
				foreach (var pattern in MODULE_PATTERNS)
					paths.Add(Path.Combine(root, pattern));
			script.Options.ScriptLoader = new FileSystemScriptLoader { ModulePaths = paths.ToArray() };
			script.Globals["require"] = DynValue.NewCallback(Require, "require");
			Global = new LuaTable(this, script.Globals);
		}

		public void AddBuildin(string name, LuaCSFunction initer)
		{
			_buildins[name] = initer;
		}

		public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
		{
			var globals = env != null ? env.table : script.Globals;
			var result = script.DoString(chunk, globals, chunkName);
			if (result.Type == DataType.Void)
				return new object[0];
			if (result.Type != DataType.Tuple)
				return new[] { ToObject(result) };
			var values = new object[result.Tuple.Length];
			for (var i = 0; i < values.Length; i++)
				values[i] = ToObject(result.Tuple[i]);
			return values;
		}

		public LuaTable NewTable()
		{
			return new LuaTable(this, new Table(script));
		}

		public void Tick()
		{
			// Lua values live on the .NET heap here, so the runtime's collector already reclaims them.
		}

		// require: package.loaded first, then the built-ins, then the module files; modules run in the real globals.
		private DynValue Require(ScriptExecutionContext context, CallbackArguments args)
		{
			var name = args.AsType(0, "require", DataType.String, false).String;
			var loaded = PackageLoaded();
			var value = loaded.Get(name);
			if (!value.IsNil())
				return value;

			LuaCSFunction buildin;
			if (_buildins.TryGetValue(name, out buildin))
			{
				value = ToLua(buildin(this));
			}
			else
			{
				var loader = (ScriptLoaderBase)script.Options.ScriptLoader;
				var file = loader.ResolveModuleName(name, script.Globals);
				if (file == null)
					throw new ScriptRuntimeException("module '" + name + "' not found in " + string.Join(";", loader.ModulePaths));
				var function = script.LoadFile(file, script.Globals, name);
				value = script.Call(function, DynValue.NewString(name));
				if (value.Type == DataType.Tuple)
					value = value.Tuple.Length > 0 ? value.Tuple[0] : DynValue.Nil;
			}

			if (value.IsNil())
				value = loaded.Get(name).IsNil() ? DynValue.True : loaded.Get(name);
			loaded.Set(name, value);
			return value;
		}

		private Table PackageLoaded()
		{
			var package = script.Globals.Get("package");
			if (package.Type != DataType.Table)
			{
				package = DynValue.NewTable(script);
				script.Globals.Set("package", package);
			}
			var loaded = package.Table.Get("loaded");
			if (loaded.Type != DataType.Table)
			{
				loaded = DynValue.NewTable(script);
				package.Table.Set("loaded", loaded);
			}
			return loaded.Table;
		}

		internal DynValue ToLua(object value)
		{
			if (value == null)
				return DynValue.Nil;
			var luaTable = value as LuaTable;
			if (luaTable != null)
				return DynValue.NewTable(luaTable.table);
			var bytes = value as byte[];
			if (bytes != null)
			{
				// A Lua string holds bytes: one char per byte.
				var chars = new char[bytes.Length];
				for (var i = 0; i < bytes.Length; i++)
					chars[i] = (char)bytes[i];
				return DynValue.NewString(new string(chars));
			}
			return DynValue.FromObject(script, value);
		}

		internal object ToObject(DynValue value)
		{
			if (value.Type == DataType.Table)
				return new LuaTable(this, value.Table);
			return value.ToObject();
		}
	}
}
