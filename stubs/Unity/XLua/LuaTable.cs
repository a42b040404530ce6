// Stand-in for XLua's LuaTable: a C# handle on a MoonSharp table, turning Lua functions into C# delegates on Get.
using System;
using System.Linq;
using System.Linq.Expressions;
using MoonSharp.Interpreter;

namespace XLua
{
	public class LuaTable : IDisposable
	{
		private readonly LuaEnv _env;
		internal Table table;

		internal LuaTable(LuaEnv env, Table table)
		{
			_env = env;
			this.table = table;
		}

		/// <summary>t[key] as Lua reads it (following __index); a Lua function comes back as a delegate of type T.</summary>
		public T Get<T>(string key)
		{
			return (T)ToType(Index(table, DynValue.NewString(key)), typeof(T));
		}

		public void Set(string key, object value)
		{
			table.Set(key, _env.ToLua(value));
		}

		public void SetMetaTable(LuaTable metaTable)
		{
			table.MetaTable = metaTable != null ? metaTable.table : null;
		}

		public void Dispose()
		{
			// Only the handle goes; the table lives on while Lua (or a metatable link) still uses it.
		}

		private DynValue Index(Table t, DynValue key)
		{
			while (true)
			{
				var value = t.RawGet(key) ?? DynValue.Nil;
				if (!value.IsNil() || t.MetaTable == null)
					return value;
				var index = t.MetaTable.RawGet("__index");
				if (index == null || index.IsNil())
					return value;
				if (index.Type != DataType.Table)
					return First(_env.script.Call(index, DynValue.NewTable(t), key));
				t = index.Table;
			}
		}

		private static DynValue First(DynValue value)
		{
			if (value.Type == DataType.Tuple)
				return value.Tuple.Length > 0 ? value.Tuple[0] : DynValue.Nil;
			return value;
		}

		private object ToType(DynValue value, Type type)
		{
			if (type == typeof(void) || value == null || value.IsNil())
				return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
			if (type == typeof(LuaTable) && value.Type == DataType.Table)
				return new LuaTable(_env, value.Table);
			if (typeof(Delegate).IsAssignableFrom(type) && (value.Type == DataType.Function || value.Type == DataType.ClrFunction))
				return MakeDelegate(type, value);
			if (type == typeof(object))
				return _env.ToObject(value);
			return value.ToObject(type);
		}

		// Builds a delegate of the given type whose body calls the Lua function with the arguments.
		private Delegate MakeDelegate(Type type, DynValue function)
		{
			var invoke = type.GetMethod("Invoke");
			var parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
			var args = Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object))));
			var call = new LuaCall(this, function, invoke.ReturnType);
			Expression body = Expression.Call(Expression.Constant(call), typeof(LuaCall).GetMethod("Invoke"), args);
			if (invoke.ReturnType != typeof(void))
				body = Expression.Convert(body, invoke.ReturnType);
			return Expression.Lambda(type, body, parameters).Compile();
		}

		private class LuaCall
		{
			private readonly LuaTable _owner;
			private readonly DynValue _function;
			private readonly Type _returnType;

			public LuaCall(LuaTable owner, DynValue function, Type returnType)
			{
				_owner = owner;
				_function = function;
				_returnType = returnType;
			}

			public object Invoke(object[] args)
			{
				var luaArgs = args.Select(a => _owner._env.ToLua(a)).ToArray();
				var result = _owner._env.script.Call(_function, luaArgs);
				return _owner.ToType(First(result), _returnType);
			}
		}
	}
}
