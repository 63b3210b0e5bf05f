/*
 * Declares an enumeration with no named members, usable only through casts.
 */
namespace Dalrovik.Beast.Core
{
  public enum StatusType
  {
  }
}
