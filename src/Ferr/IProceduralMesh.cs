using UnityEngine;

namespace Ferr
{
	//  Interface for things that give access to their MeshData and can be rebuilt
	//  _______________________________________________________
	public interface IProceduralMesh
	{
		/// <summary>
		/// Gives callers the generated mesh and its filter alongside Build.
		/// </summary>
		Mesh MeshData { get; }
		MeshFilter MeshFilter { get; }
		void Build(bool aFullBuild);
	}
}
