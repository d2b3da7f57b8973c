/* The theme's own script, named "site" in its resource manifest. No package holds it; this placeholder is empty. */
