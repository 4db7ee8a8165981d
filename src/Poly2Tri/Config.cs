namespace Poly2Tri
{
    public enum TriangulationAlgorithm
    {
        /// <summary>
        /// The only algorithm offered.
        /// </summary>
        DTSweep
    }

	/// <summary>
	/// Selects which original points and edges the triangulation output keeps.
	/// </summary>
	public enum TriangulationMode
	{
		/// <summary>
		/// Returns a set of triangles with all original points
		/// </summary>
	    Unconstrained,

		/// <summary>
		/// Returns a set of triangles with all original points and 
		/// edges. Note this is still a 2D convex hull and can not be
		/// used as a volume by itself.
		/// </summary>
		Constrained,

		/// <summary>
		/// Returns a polygon
		/// </summary>
		Polygon
	}

    public enum Orientation
    {
        /// <summary>
        /// Winding of a point triple: clockwise, counter-clockwise, or all on one line.
        /// </summary>
        CW,
        CCW,
        Collinear
    }
}
