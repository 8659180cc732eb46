// Stand-in for UnityEngine.Animator (engine not available): nothing is animated; it keeps the parameters the code
// sets so it reads back what it set.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		struct Parameter
		{
			public string name;
			public float value;
		}

		// a list of value entries, so that an instantiated copy gets its own parameters
		List<Parameter> parameters = new List<Parameter>();

		float Get(string name)
		{
			foreach (Parameter p in parameters)
				if (p.name == name)
					return p.value;
			return 0f;
		}

		void Set(string name, float value)
		{
			Parameter p;
			p.name = name;
			p.value = value;
			int i = parameters.FindIndex(e => e.name == name);
			if (i >= 0)
				parameters[i] = p;
			else
				parameters.Add(p);
		}

		public void SetTrigger(string name) { Set(name, 1f); }
		public void SetBool(string name, bool value) { Set(name, value ? 1f : 0f); }
		public bool GetBool(string name) { return Get(name) != 0f; }
		public void SetFloat(string name, float value) { Set(name, value); }
	}
}
