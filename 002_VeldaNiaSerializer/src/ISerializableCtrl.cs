using System;

namespace VeldaNia.Serializer
{
	/// <summary>
	/// A control that can be written and read by CtrlSerializer and CtrlDeserializer; it needs no
	/// member beyond those of ISerializableComponent.
	/// </summary>
	public interface ISerializableCtrl : ISerializableComponent
	{
	}
}
