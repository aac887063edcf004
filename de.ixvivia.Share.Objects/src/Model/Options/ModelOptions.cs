using System;

// The model's options, which the code generator writes onto generated classes and members as
// attributes: each holds what the model states.
namespace de.ixvivia.Charis.Objects.Model.Options
{
	public enum ClassHeaderModifier { Abstract }

	public enum Location { TechnicalLayer }

	public enum _Annotation { None }

	public enum Position { End }

	public enum TransientOrPersistentMember { Persistent, Transient }

	public enum SaveOrDirect { Save, Direct }

	public enum ChildParentOrOwn { Own }

	public enum _ValueSetModifier { Normal, None }

	public enum MemberVisibility { Public }

	public enum _StaticMethodModifier { Instance }

	public enum _VirtualAbstractOrOverridden { Abstract, Virtual }

	/// <summary>
	/// Annotation and position of a method argument.
	/// </summary>
	public sealed class ArgumentAttribute : Attribute
	{
		public ArgumentAttribute(_Annotation annotation)
		{
			Annotation = annotation;
		}

		public _Annotation Annotation { get; }
		public Position Position { get; set; }
	}

	/// <summary>
	/// Display labels by language, e.g. "de=Suchbegriff".
	/// </summary>
	public sealed class LabelAttribute : Attribute
	{
		public LabelAttribute(string text)
		{
			Text = text;
		}

		public string Text { get; }
	}

	/// <summary>
	/// Minimum and maximum length of a string attribute.
	/// </summary>
	public sealed class StringTypeAttribute : Attribute
	{
		public StringTypeAttribute(int minLength, int maxLength)
		{
			MinLength = minLength;
			MaxLength = maxLength;
		}

		public int MinLength { get; }
		public int MaxLength { get; }
	}

	/// <summary>
	/// Default value of an attribute.
	/// </summary>
	public sealed class DefaultAttribute : Attribute
	{
		public DefaultAttribute(object value)
		{
			Value = value;
		}

		public object Value { get; }
	}
}

namespace de.ixvivia.Charis.Objects.Values
{
	using de.ixvivia.Charis.Objects.Model.Options;

	/// <summary>
	/// Modifiers of a generated value (property or field).
	/// </summary>
	public sealed class ModifiersAttribute : Attribute
	{
		public ModifiersAttribute(TransientOrPersistentMember member, SaveOrDirect save, ChildParentOrOwn owner, _ValueSetModifier valueSet, MemberVisibility visibility)
		{
			Member = member;
			Save = save;
			Owner = owner;
			ValueSet = valueSet;
			Visibility = visibility;
		}

		public TransientOrPersistentMember Member { get; }
		public SaveOrDirect Save { get; }
		public ChildParentOrOwn Owner { get; }
		public _ValueSetModifier ValueSet { get; }
		public MemberVisibility Visibility { get; }
	}
}

namespace de.ixvivia.Charis.Objects
{
	using de.ixvivia.Charis.Objects.Model.Options;

	/// <summary>
	/// Modifiers of a generated class (header and layer), method or property.
	/// </summary>
	public sealed class ModifiersAttribute : Attribute
	{
		public ModifiersAttribute(ClassHeaderModifier classHeader, Location location)
		{
			ClassHeader = classHeader;
			Location = location;
		}

		public ModifiersAttribute(TransientOrPersistentMember member, ChildParentOrOwn owner, SaveOrDirect save, _StaticMethodModifier staticModifier, _VirtualAbstractOrOverridden virtualModifier, MemberVisibility visibility = MemberVisibility.Public)
		{
			Member = member;
			Owner = owner;
			Save = save;
			StaticModifier = staticModifier;
			VirtualModifier = virtualModifier;
			Visibility = visibility;
		}

		public TransientOrPersistentMember Member { get; }
		public ChildParentOrOwn Owner { get; }
		public SaveOrDirect Save { get; }
		public _StaticMethodModifier StaticModifier { get; }
		public _VirtualAbstractOrOverridden VirtualModifier { get; }
		public MemberVisibility Visibility { get; }
		public ClassHeaderModifier? ClassHeader { get; }
		public Location? Location { get; }
	}
}
