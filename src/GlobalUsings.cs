// The controls that drive the generated views use them by their simple names.
global using Package1;
