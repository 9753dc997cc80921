/*
 * Packages a lookup of the "user.dir" system property, the working directory, as a
 * PrivilegedAction whose run method returns it.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.security;

namespace org.apache.xerces.impl
{
	[SourceFile("XMLVersionDetector.java")]
	internal class UserDirectoryAction : java.lang.Object, PrivilegedAction
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal UserDirectoryAction()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object run()
		{
			// Yields null if the property is unset; a security manager may instead throw
			// SecurityException.
			return global::java.lang.System.getProperty("user.dir");
		}
	}
}
