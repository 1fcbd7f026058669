using System;
using System.Runtime.Serialization;

/// <summary>
/// Lets a BinaryFormatter build only the types its save file holds; any other type named in the
/// file stops the load.
/// </summary>
public class TiposGuardados : SerializationBinder
{
	Type[] tipos;

	public TiposGuardados (params Type[] tipos)
	{
		this.tipos = tipos;
	}

	public override Type BindToType (string assemblyName, string typeName)
	{
		foreach (Type tipo in tipos)
		{
			if (tipo.FullName == typeName)
				return tipo;
		}
		throw new SerializationException ("Tipo no esperado en el archivo: " + typeName);
	}
}
