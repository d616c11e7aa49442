-- light
print("light")
