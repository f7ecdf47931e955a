using System;

namespace DiffMatchPatch
{
  /// <summary>
  /// The kind of a diff step.
  /// </summary>
  public enum Operation {
    DELETE, INSERT, EQUAL
  }

  /// <summary>
  /// One step of a diff: an operation and the text it applies to. Equality and hashing use both
  /// fields, so diffs with the same operation and text count as the same key.
  /// </summary>
  public class Diff {
    /// <summary>
    /// One of: INSERT, DELETE or EQUAL.
    /// </summary>
    public Operation operation;
    /// <summary>
    /// The text associated with this diff operation.
    /// </summary>
    public string text;

    /// <summary>
    /// Constructor.  Initializes the diff with the provided values.
    /// </summary>
    /// <param name="operation">One of INSERT, DELETE or EQUAL.</param>
    /// <param name="text">The text being applied.</param>
    public Diff(Operation operation, string text) {
      // Construct a diff with the specified operation and text.
      this.operation = operation;
      this.text = text;
    }

    /// <summary>
    /// Display a human-readable version of this Diff.
    /// </summary>
    /// <returns>text version.</returns>
    public override string ToString() {
      // Newlines are shown as pilcrows so each diff prints on a single line.
      string prettyText = this.text.Replace('\n', '\u00b6');
      return "Diff(" + this.operation + ",\"" + prettyText + "\")";
    }

    /// <summary>
    /// Is this Diff equivalent to another Diff?
    /// </summary>
    /// <param name="obj">Another Diff to compare against.</param>
    /// <returns>true or false.</returns>
    public override bool Equals(object obj) {
      // If parameter is null return false.
      if (obj == null) {
        return false;
      }

      // If parameter cannot be cast to Diff return false.
      Diff p = obj as Diff;
      // The cast to object makes this a reference null test, whatever == operator applies to Diff.
      if ((object)p == null) {
        return false;
      }

      // Return true if the fields match.
      return p.operation == this.operation && p.text == this.text;
    }

    /// <summary>
    /// Typed overload that skips the cast and uses the same rule as Equals(object).
    /// </summary>
    public bool Equals(Diff obj) {
      // If parameter is null return false.
      if (obj == null) {
        return false;
      }

      // Return true if the fields match.
      return obj.operation == this.operation && obj.text == this.text;
    }

    public override int GetHashCode() {
      // Combines both field hashes, so two diffs that are Equal always get the same hash.
      return text.GetHashCode() ^ operation.GetHashCode();
    }
  }
}
