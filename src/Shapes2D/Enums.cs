/*
 * Names the drawing options for a shape: its kind, how it is filled, gradient style and axis, and
 * preset polygon outlines.
 */
namespace Shapes2D {
    public enum ShapeType { Ellipse, Polygon, Rectangle, Triangle, Path }

    public enum FillType { None, MatchOutlineColor, SolidColor, Gradient, Grid, CheckerBoard, Stripes, Texture }

    public enum GradientType { Linear, Cylindrical, Radial }

    public enum GradientAxis { Horizontal, Vertical }

    /// <summary>
    /// Custom comes first, so it is the default value (0).
    /// </summary>
    public enum PolygonPreset { Custom, Triangle, Diamond, Pentagon, Hexagon, Heptagon, Octagon, Nonagon, Decagon, Hendecagon, Dodecagon, Star, Arrow }
}
