/* Plain stand-in for the Furion web framework (the host). */
using System;

namespace Furion;

public static class App {
    public static IServiceProvider RootServices;

    public static T GetService<T>(IServiceProvider serviceProvider) => (T)(serviceProvider ?? RootServices).GetService(typeof(T));
}
